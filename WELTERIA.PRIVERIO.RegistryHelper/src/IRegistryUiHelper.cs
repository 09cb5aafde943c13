namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// Reads and sets the current user's Windows shell settings.
    /// </summary>
    public interface IRegistryUiHelper
    {
        /// <summary>
        /// The mode of the taskbar, Start and the notification area.
        /// </summary>
        DisplayMode GetWindowsTheme();

        /// <summary>
        /// The mode the user chose for apps.
        /// </summary>
        DisplayMode GetAppsTheme();

        /// <summary>
        /// Shows the program's notification icon on the taskbar instead of in the overflow menu.
        /// Returns whether an icon entry was found for the program, and the lines to log.
        /// </summary>
        (bool, List<string>) SetNotifyIconToPromoted(string exePath);
    }
}
