/*
 * Parses a colour string such as "#FF0000" into a SolidColorBrush through BrushConverter.
 */
using System.Windows.Media;

namespace PRIVERIO.Client.DomainModel.Helpers;

public static class ExtensionMethods
{
    public static SolidColorBrush ToSolidColorBrush(this string hex)
    {
        return (SolidColorBrush)new BrushConverter().ConvertFrom(hex);
    }
}
