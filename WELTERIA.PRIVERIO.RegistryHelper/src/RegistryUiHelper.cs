/*
 * Reads the current user's light or dark setting for the shell and for apps, and marks a program's
 * notification icon entries as promoted, all under HKCU. Theme reads treat anything other than a
 * DWORD 0 as light, so a missing key, a missing value or another type gives Light.
 * SetNotifyIconToPromoted scans every icon sub key and matches on file name only. It collects log
 * lines instead of writing to a log, and returns them with whether any entry matched.
 */
using Microsoft.Win32;

namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// Works on HKCU. A missing theme value reads as <see cref="DisplayMode.Light"/>.
    /// </summary>
    public class RegistryUiHelper : IRegistryUiHelper
    {
        private const string PersonalizeKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
        private const string SystemValueName = "SystemUsesLightTheme";
        private const string AppValueName = "AppsUseLightTheme";

        /// <summary>
        /// Windows 11 keeps one sub key per notification icon here, naming the program in
        /// ExecutablePath; IsPromoted 1 shows the icon on the taskbar.
        /// </summary>
        private const string NotifyIconSettingsKeyPath = @"Control Panel\NotifyIconSettings";
        private const string ExecutablePathValueName = "ExecutablePath";
        private const string IsPromotedValueName = "IsPromoted";

        public DisplayMode GetWindowsTheme()
        {
            return ReadDisplayMode(SystemValueName);
        }

        public DisplayMode GetAppsTheme()
        {
            return ReadDisplayMode(AppValueName);
        }

        public (bool, List<string>) SetNotifyIconToPromoted(string exePath)
        {
            var logLines = new List<string>();
            var found = false;
            // Matching compares file names only, ignoring case, so C:\A\app.exe and D:\B\APP.EXE
            // match the same entries.
            var exeName = Path.GetFileName(exePath);

            try
            {
                using var settingsKey = Registry.CurrentUser.OpenSubKey(NotifyIconSettingsKeyPath);
                if (settingsKey == null)
                {
                    logLines.Add($"No notify icon settings found at HKCU\\{NotifyIconSettingsKeyPath}");
                    return (false, logLines);
                }

                foreach (var iconKeyName in settingsKey.GetSubKeyNames())
                {
                    // Each icon key is opened writable so that IsPromoted can be set. An access
                    // error here is caught outside the loop, so it ends the scan and leaves the
                    // remaining keys untried, while the lines collected so far are kept.
                    using var iconKey = settingsKey.OpenSubKey(iconKeyName, true);
                    if (iconKey?.GetValue(ExecutablePathValueName) is not string executablePath
                        || !string.Equals(Path.GetFileName(executablePath), exeName, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    found = true;
                    // Only a DWORD 1 counts as promoted; any other value or type is overwritten
                    // with DWORD 1.
                    if (iconKey.GetValue(IsPromotedValueName) is int isPromoted && isPromoted == 1)
                    {
                        logLines.Add($"Notify icon {iconKeyName} for {executablePath} is already promoted");
                        continue;
                    }

                    iconKey.SetValue(IsPromotedValueName, 1, RegistryValueKind.DWord);
                    logLines.Add($"Promoted notify icon {iconKeyName} for {executablePath}");
                }

                if (!found)
                {
                    logLines.Add($"No notify icon entry found for {exeName}");
                }
            }
            catch (Exception ex) when (ex is System.Security.SecurityException or UnauthorizedAccessException or IOException)
            {
                logLines.Add($"Cannot promote notify icon for {exeName}: {ex.Message}");
            }

            // found stays true when every matching entry was already promoted, and also when an
            // exception ended the scan after a match.
            return (found, logLines);
        }

        private static DisplayMode ReadDisplayMode(string valueName)
        {
            using var key = Registry.CurrentUser.OpenSubKey(PersonalizeKeyPath);
            // Example: a DWORD 0 gives Dark, while a 1, a missing value or a value stored as a
            // string gives Light.
            return key?.GetValue(valueName) is int usesLightTheme && usesLightTheme == 0
                ? DisplayMode.Dark
                : DisplayMode.Light;
        }
    }
}
