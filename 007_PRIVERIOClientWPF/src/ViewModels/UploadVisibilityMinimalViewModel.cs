/*
 * View model for the compact upload status window. It is opened and closed with the same delayed,
 * cancellable timer pattern as the full view, but it builds only the percentage and three hover
 * texts. The user can dismiss it with a close command, and once UploadStateViewClosed is set it is
 * not reopened. Show and close both return early unless the policy selects the Minimal mode. The
 * IsOpen, waiting and closing flags keep these steps from overlapping. A close request also
 * cancels a pending delayed open, so the window does not appear after its session has ended.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.WPF.ViewModels.Base;
using PRIVERIO.Client.WPF.ViewModels.Functions;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.ViewModel;
using PRIVERIO.Client.ViewModel.Languages;
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Client.WPF.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WELTERIA.PRIVERIO.Logger;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace PRIVERIO.Client.WPF.ViewModels
{
    public partial class UploadVisibilityMinimalViewModel : UploadVisibilityBaseViewModel
    {
        // Interface properties - visual
        [ObservableProperty]
        ICommand closeMinimalViewCommand;

        /// <summary>
        /// The upload source guards the delayed open and the close source guards the close timer.
        /// Each is replaced after a cancellation because a cancelled source cannot be reused.
        /// </summary>
        private CancellationTokenSource _uploadVisibilityCancellationTokenSource = new CancellationTokenSource();
        private CancellationTokenSource _closeVisibilityCancellationTokenSource = new CancellationTokenSource();

        public UploadVisibilityMinimalViewModel(IPolicyService policyService, IGrpcRouter grpcRouter, ShellMenuViewModel shellMenuViewModel, ILog log) :
            base(policyService, grpcRouter, shellMenuViewModel, log)
        {
            // The command closes the window directly, with no timer, session reset or
            // notification.
            this.CloseMinimalViewCommand = new RelayCommand(() =>
            {
                CloseUploadVisibilityWindow();
            });
        }

        public override void UpdateProgressText(DomainModel.Helpers.GrpcUploadSession uploadSession)
        {
            // The percentage is set before the complete hover text, which embeds it.
            PercentProgress = ShellMenuViewModelAppStatusFunctions.GetPercentProgress(uploadSession);
            _log.WriteTrace($"UploadVisibilityMinimalViewModel: PercentProgress = {PercentProgress}");

            UpdateFileErrors(uploadSession);
            (var completedBytes, var totalBytes) = ShellMenuViewModelAppStatusFunctions.GetBytesTotalCompleted(uploadSession);

            CompleteHoverText = ShellMenuViewModelAppStatusFunctions.GetUploadVisibilityMinimalCompleteHoverText(PercentProgress, completedBytes, totalBytes);
            UploadHoverText = ShellMenuViewModelAppStatusFunctions.GetUploadVisibilityMinimalUploadingHoverText(uploadSession.TotalActiveNodes);
            // The queue text shows only the pending node count. Unlike the full view, there is no
            // byte size, time remaining or taskbar text.
            QueueHoverText = ShellMenuViewModelAppStatusFunctions.GetUploadVisibilityMinimalQueueHoverText(uploadSession.TotalPendingNodes);

            _log.WriteTrace($"UploadVisibilityMinimalViewModel: CompleteHoverText = {CompleteHoverText}; UploadHoverText = {UploadHoverText}; QueueHoverText = {QueueHoverText}");
        }

        protected override async Task ShowUploadStateViewAsync()
        {
            // Without policy data the visibility mode is unknown, so nothing is shown.
            if (_policyService == null || _policyService.UIPolicy == null || _policyService.UIPolicy.PolicyData == null)
            {
                return;
            }

            if (_policyService.UIPolicy.PolicyData.Data.UploadVisibility != UploadVisibility.Minimal)
            {
                return;
            }

            _log.WriteTrace($"Minimal upload visibility window create requested");

            // Do not activate if already opened or closed by "x" button.
            if (IsOpen == true || UploadStateViewClosed == true)
            {
                return;
            }

            if (MainView.FeatureEnableUploadVisibility == true)
            {
                // A show request during a close countdown cancels the countdown so the window
                // stays up.
                if (IsUploadVisibilityClosing == true)
                {
                    _closeVisibilityCancellationTokenSource.Cancel();
                }

                // Only one delayed open may be pending at a time.
                if (_isUploadVisibilityWaiting == true)
                {
                    return;
                }

                _isUploadVisibilityWaiting = true;

                // The open waits for the policy delay; with no policy service the delay is 0.
                await WaitingTask.ExecAfter(ShellMenuViewModelAppStatusFunctions.GetUploadVisibilityDelay(_policyService), () =>
                    {
                        _isUploadVisibilityWaiting = false;
                        // The session may have finished or expired during the wait, and then
                        // nothing is opened.
                        if (_uploadSessionState != UploadSessionState.Finished && _uploadSessionState != UploadSessionState.Expired)
                        {
                            OpenUploadVisibilityWindow();
                        }
                    },
                    () =>
                    {
                        _isUploadVisibilityWaiting = false;
                        _uploadVisibilityCancellationTokenSource = new CancellationTokenSource();
                    },
                    _log, _uploadVisibilityCancellationTokenSource);
            }
            else
            {
                // With the feature disabled the window opens at once. The IsOpen check above
                // already prevents duplicates.
                OpenUploadVisibilityWindow();
            }
        }

        protected async override Task CloseUploadStateViewAsync()
        {
            if (_policyService == null || _policyService.UIPolicy == null || _policyService.UIPolicy.PolicyData == null)
            {
                return;
            }

            if (_policyService.UIPolicy.PolicyData.Data.UploadVisibility != UploadVisibility.Minimal)
            {
                return;
            }

            // Nothing to close when the window is not shown, so no timer or session reset runs
            // either.
            if (IsOpen == false)
            {
                return;
            }

            _log.WriteTrace($"Minimal upload visibility window close requested");

            if (MainView.FeatureEnableUploadVisibility == true)
            {
                // A delayed open that is still pending is cancelled, so it cannot open the window
                // after this close.
                if (_isUploadVisibilityWaiting == true)
                {
                    _uploadVisibilityCancellationTokenSource.Cancel();
                }

                int delay = DEFAULT_CLOSE_POPUP_TIMER;

                // Only a finished session keeps the window up for the close timer. In any other
                // state it closes after a delay of 0.
                if (_uploadSessionState == UploadSessionState.Finished)
                {
                    IsUploadVisibilityClosing = true;
                    _log.WriteTrace($"Minimal upload visibility window close timer started");
                }
                else
                {
                    delay = 0;
                }

                // After the delay, the callback clears the closing flag, closes the window and
                // resets the session, then notifies the user if the session finished.
                await WaitingTask.ExecAfter(delay, () =>
                    {
                        IsUploadVisibilityClosing = false;
                        CloseUploadVisibilityWindow();
                        ResetSession();

                        if (_uploadSessionState == UploadSessionState.Finished)
                        {
                            _shellMenuViewModel.NotificationViewModel.OpenNotification(Resource.UploadState_End_Title, Resource.UploadState_End_Message);
                        }
                    },
                    () =>
                    {
                        // A new token source replaces the cancelled one so that a later close
                        // timer can run.
                        IsUploadVisibilityClosing = false;
                        _closeVisibilityCancellationTokenSource = new CancellationTokenSource();
                    },
                    _log, _closeVisibilityCancellationTokenSource);
            }
            else
            {
                CloseUploadVisibilityWindow();
            }
        }

        #region OpenClose

        private void OpenUploadVisibilityWindow()
        {
            _log.WriteTrace($"Minimal upload visibility window show requested");
            // The window is created on the UI dispatcher because WPF windows belong to the
            // dispatcher thread. Invoke blocks until the window is shown.
            Application.Current?.Dispatcher.Invoke(() =>
            {
                UploadMinimalStateView umsw = new UploadMinimalStateView(_shellMenuViewModel);
                umsw.Show();
            });

            IsOpen = true;
        }
        private void CloseUploadVisibilityWindow()
        {
            _log.WriteTrace($"Minimal upload visibility window close requested");
            Application.Current?.Dispatcher.Invoke(() =>
            {
                // The close is routed through the dispatcher so the window is touched on its own
                // thread.
                WindowService.CloseWindowIfOpen<UploadMinimalStateView>();
            });

            IsOpen = false;
        }

        #endregion
    }
}
