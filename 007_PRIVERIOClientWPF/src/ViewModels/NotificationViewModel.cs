/*
 * Shows a timed notification popup and closes it either through CloseCommand or when a one-shot
 * timer fires. OpenNotification checks the upload-end policy and the IsOpen flag, sets Title and
 * Message, opens a NotificationModal bound to this view model and starts the timer.
 * CloseNotification asks WindowService to close any NotificationModal and clears IsOpen. The
 * timer's Elapsed handler runs on a thread-pool thread, so window work goes through the supplied
 * DispatcherObject; when that object is null, the text is set directly and no window is shown or
 * closed.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WELTERIA.PRIVERIO.Logger;
using System.Timers;
using Timer = System.Timers.Timer;
using System.Windows.Input;
using System.Windows.Threading;
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Client.WPF.Views;

namespace PRIVERIO.Client.WPF.ViewModels
{
    /// <summary>
    /// NotificationViewModel
    /// </summary>
    public partial class NotificationViewModel : ObservableObject
    {
        private readonly IPolicyService _policyService;
        private readonly ILog _log;

        [ObservableProperty]
        private string _title;

        [ObservableProperty]
        private string _message;

        [ObservableProperty]
        private ICommand _closeCommand;

        public bool IsOpen { get; set; }

        private readonly Timer _closeTimer;
        private readonly DispatcherObject _currentApplication;

        /// <summary>
        /// defaultAutoCloseTime is the System.Timers.Timer interval in milliseconds, so the default
        /// closes the popup after five seconds.
        /// </summary>
        public NotificationViewModel(IPolicyService policyService, ILog log, DispatcherObject currentApplication, int defaultAutoCloseTime = 5000)
        {
            _log = new LogWithContext(log, new LogContext() { Category = "UI" });
            _policyService = policyService;
            _currentApplication = currentApplication;

            CloseCommand = new RelayCommand(() => { CloseNotification(); });
            _closeTimer = new Timer(defaultAutoCloseTime);
            _closeTimer.Elapsed += CloseTimerTick;
            // With AutoReset false the timer fires once per Start, so each opening gets exactly
            // one auto-close.
            _closeTimer.AutoReset = false;
        }

        private void CloseTimerTick(object sender, ElapsedEventArgs e)
        {
            _log.WriteDebug("NotificationViewModel.CloseTimerTick Timer completed, close notification.");
            CloseNotification();
            _closeTimer.Stop();
        }

        /// <summary>
        /// OpenNotification
        /// </summary>
        public void OpenNotification(string title, string message)
        {
            // The notification is shown only when policy says Always. A missing UIPolicy also
            // suppresses it.
            if (_policyService.UIPolicy?.PolicyData.Data.UploadEndNotification !=
                CommonServices.Enums.UploadEndNotificationType.Always)
                return;

            // A second request while one is shown is dropped, not queued, and its title and
            // message are lost.
            if (this.IsOpen)
                return;

            _log.WriteDebug("NotificationViewModel.OpenNotification Notification opened " + title + " " + message);
            SetText(title, message);

            _currentApplication?.Dispatcher.Invoke(() =>
            {
                var notification = new NotificationModal(this);
                notification.Show();
            });

            // Stopping before Start resets the countdown, so the full interval runs from this
            // opening.
            if (_closeTimer.Enabled)
            {
                // Restart timer because a new notification to be shown.
                _closeTimer.Stop();
            }

            _closeTimer.Start();
            IsOpen = true;
        }

        private void SetText(string title, string message)
        {
            // When this is not set then probably in a unit test
            if (_currentApplication == null)
            {
                this.Title = title;
                this.Message = message;
            }
            else
            {
                _currentApplication?.Dispatcher.Invoke(() =>
                {
                    this.Title = title;
                    this.Message = message;
                });
            }
        }

        /// <summary>
        /// CloseNotification
        /// </summary>
        public void CloseNotification()
        {
            _log.WriteDebug("NotificationViewModel.CloseNotification Notification closed");

            // Close notification on UI thread
            _currentApplication?.Dispatcher.Invoke(() =>
            {
                WindowService.CloseWindowIfOpen<NotificationModal>();
            });

            // IsOpen is cleared even without a dispatcher, so the next OpenNotification is allowed
            // through.
            IsOpen = false;
        }

        
    }
}
