/*
 * Reports the Windows and app display modes and offers DetectTheme to determine them.
 */
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    public interface IDisplayModeService
    {
        DisplayMode WindowsTheme { get; }
        DisplayMode AppTheme { get; }
        void DetectTheme();
    }
}
