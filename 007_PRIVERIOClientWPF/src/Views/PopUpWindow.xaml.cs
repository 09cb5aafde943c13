/*
 * Declares which sets of buttons a pop-up window can offer.
 */
using PRIVERIO.Client.WPF.ViewModels;
using System.Windows;

namespace PRIVERIO.Client.WPF.Views;

public enum PopUpButtonOptions
{
    YesNo,
    OkCancel,
    Ok
}
