/*
 * Static helpers that search the WPF application's open windows for those of a given type, to
 * report whether one is open, bring it forward, read whether the mouse is over it, or close it.
 * The first two return false when there is no current Application.
 */
using System.Windows;
using System.Windows.Threading;

namespace PRIVERIO.Client.WPF.Services
{
    internal class WindowService
    {
        public static bool IsWindowOpen<T>(bool activate = true) where T : Window
        {
            var windowOpen = false;

            if (Application.Current == null)
                return windowOpen;

            // Every matching window counts, and when activate is set each one is activated in turn
            // through a synchronous dispatcher call.
            foreach (Window existingWindow in Application.Current.Windows)
            {
                if (existingWindow is T)
                {
                    windowOpen = true;

                    if (activate)
                    {
                        Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            existingWindow.Activate();
                        }));
                    }
                }
            }

            return windowOpen;
        }

        public static bool IsMouseOver<T>(bool activate = true) where T : Window
        {
            var mouseOver = false;

            if (Application.Current == null)
                return mouseOver;

            foreach (Window existingWindow in Application.Current.Windows)
            {
                // Only the first window of type T is checked; later ones are ignored.
                if (existingWindow is T)
                {
                    mouseOver = existingWindow.IsMouseOver;
                    break;
                }
            }

            return mouseOver;
        }

        public static void CloseWindowIfOpen<T>() where T : Window
        {
                // Application.Current must not be null here, since this method reads it without a
                // check.
                foreach (Window existingWindow in Application.Current.Windows)
                {
                    if (existingWindow is T)
                    {
                        Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            // A failing Close is swallowed, so the remaining windows are still
                            // visited.
                            try
                            {
                                existingWindow.Close();
                            }
                            catch { }
                        }));
                    }
                }
            }
        }
}
