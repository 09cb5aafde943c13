/*
 * Keeps the app's display mode in line with the Windows light/dark setting by subscribing to WMI
 * registry change events for two values under the user's Personalize key, one for the system theme
 * and one for apps. Either event runs the same handler, which re-detects the theme and updates the
 * tray's display mode under a lock. StartThemeWatching must be called to begin watching; if either
 * watcher cannot start, the theme is detected once right away instead. Dispose stops and releases
 * both watchers and the tray.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.WPF.Services.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using System;
using System.Globalization;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Principal;

namespace PRIVERIO.Client.WPF.Theme
{
    /// <summary>
    /// Watches the Windows registry for theme change events and applies the new theme to the app
    /// </summary>
    public class ThemeWatcher : IDisposable
    {
        private const string RegistryKeyPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize";
        private const string SystemValueName = "SystemUsesLightTheme";
        private const string AppValueName = "AppsUseLightTheme";

        private bool _isDisposed = false;

        /// <summary>
        /// Static, so handlers from every ThemeWatcher instance and from both watchers are
        /// serialized on one lock when events arrive close together.
        /// </summary>
        private static object _lock = new object();

        private ILog _logService;
        private IDisplayModeService _displayModeService;
        private ITrayService _trayService;
        private ManagementEventWatcher _systemThemeWatcher;
        private ManagementEventWatcher _appThemeWatcher;

        public ThemeWatcher(ILog logService,
            IDisplayModeService displayModeService,
            ITrayService trayService)
        {
            _logService = new LogWithContext(logService, new LogContext { Category = "UI" });
            _displayModeService = displayModeService;
            _trayService = trayService;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ThemeWatcher()
        {
            // The finalizer passes false, so it only marks the object disposed and leaves the
            // watchers and tray alone.
            Dispose(false, "Finalize");
        }

        protected virtual void Dispose(bool isDisposing, [CallerMemberName] string caller = null)
        {
            _logService.WriteDebug($"Theme watcher dispose requested by {caller}");

            if (!_isDisposed)
            {
                // Watchers and the tray are released only on an explicit Dispose; once _isDisposed
                // is set, later calls just write the debug log line.
                if (isDisposing)
                {
                    _systemThemeWatcher?.Stop();
                    _systemThemeWatcher?.Dispose();
                    _appThemeWatcher?.Stop();
                    _appThemeWatcher?.Dispose();
                    _trayService.DisposeTray();
                }

                _isDisposed = true;
            }
        }

        /// <summary>
        /// Starts listening for Windows theme change events
        /// </summary>
        public void StartThemeWatching()
        {
            bool disableThemeMonitoring = false;

            var windowsIdentity = WindowsIdentity.GetCurrent();  // Interactive user. Might not be anyone if service
            // WMI registry events cannot target HKEY_CURRENT_USER, so the query addresses the
            // current user's hive under HKEY_USERS by SID; backslashes in the key path are doubled
            // because WQL string literals treat a backslash as an escape.
            var query = string.Format(
                              CultureInfo.InvariantCulture,
                              @"SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_USERS' AND KeyPath = '{0}\\{1}' AND ValueName = '{2}'",
                              windowsIdentity.User.Value,
                              RegistryKeyPath.Replace("\\", "\\\\"),
                              SystemValueName
                          );

            try
            {
                var watcher = new ManagementEventWatcher(query);
                _systemThemeWatcher = watcher;
                watcher.EventArrived += new EventArrivedEventHandler(Watcher_EventArrived);
                watcher.Start();
            }
            catch (Exception)
            {
                // We can't watch a property in HKEY_CURRENT_USER in a service which runs in Session 0 under SYSTEM
                disableThemeMonitoring = true;
            }

            // Same query for the apps value; its failure is handled on its own, so one watcher may
            // be running while the other failed.
            query = string.Format(
                              CultureInfo.InvariantCulture,
                              @"SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_USERS' AND KeyPath = '{0}\\{1}' AND ValueName = '{2}'",
                              windowsIdentity.User.Value,
                              RegistryKeyPath.Replace("\\", "\\\\"),
                              AppValueName
                          );

            try
            {
                var watcher2 = new ManagementEventWatcher(query);
                _appThemeWatcher = watcher2;
                watcher2.EventArrived += new EventArrivedEventHandler(Watcher_EventArrived);
                watcher2.Start();
            }
            catch (Exception)
            {
                // We can't watch a property in HKEY_CURRENT_USER in a service which runs in Session 0 under SYSTEM
                disableThemeMonitoring = true;
            }
           
            // When either watcher failed, the theme is read once now so the app still starts in
            // the current mode. When both start, no initial detection is done here and the mode
            // changes only when an event arrives.
            if(disableThemeMonitoring)
            {
                _displayModeService.DetectTheme();
                _trayService.SetContextDisplayMode();
            }
        }

        /// <summary>
        /// Handles registry value change events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Watcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            // Both watchers share this handler, so the lock keeps the detect and tray update steps
            // of two events from interleaving.
            lock(_lock)
            {
                _displayModeService.DetectTheme();
                _trayService.SetContextDisplayMode();
            }
        }
    }
}
