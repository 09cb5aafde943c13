/*
 * View model for the full upload status window. On each session update it recomputes the
 * percentage, hover texts, estimated time remaining and taskbar text. It opens the window only
 * after the policy's visibility delay, and when a session finishes it keeps the window up for a
 * close timer before resetting the session and raising a notification. Two cancellation token
 * sources let a new upload cancel a pending close. The flags IsOpen, IsUploadVisibilityClosing and
 * _isUploadVisibilityWaiting stop duplicate windows or timers when show or close is requested
 * repeatedly. When the feature flag is off, the window opens and closes immediately.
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
using System.Windows.Threading;

namespace PRIVERIO.Client.WPF.ViewModels
{
    public partial class UploadVisibilityFullViewModel : UploadVisibilityBaseViewModel
    {
        private IApplication _application;

        // Visual properties
        [ObservableProperty]
        private bool minimised;

        [ObservableProperty]
        private string taskbarInfoText = "";

        /// <summary>
        /// One token source for each kind of delayed action. Cancelling the close source keeps the
        /// window up when uploads resume, and the upload source guards the delayed open.
        /// </summary>
        private CancellationTokenSource _closeVisibilityCancellationTokenSource = new CancellationTokenSource();
        private CancellationTokenSource _uploadVisibilityCancellationTokenSource = new CancellationTokenSource();

        public UploadVisibilityFullViewModel(IPolicyService policyService, IApplication application, ShellMenuViewModel shellMenuViewModel, ILog log) : base(policyService, application.Core.GrpcRouter, shellMenuViewModel, log)
        {
            _application = application;
        }

        #region Functions

        public override void UpdateProgressText(DomainModel.Helpers.GrpcUploadSession uploadSession)
        {
            // The percentage is computed first because the complete hover text below embeds it.
            PercentProgress = ShellMenuViewModelAppStatusFunctions.GetPercentProgress(uploadSession);
            _log.WriteTrace($"UploadVisibilityFullViewModel: PercentProgress = {PercentProgress}");

            (var completedBytes, var totalBytes) = ShellMenuViewModelAppStatusFunctions.GetBytesTotalCompleted(uploadSession);

            // File errors are refreshed before the texts are built; the texts themselves do not
            // depend on this call.
            UpdateFileErrors(uploadSession);
            CompleteHoverText = ShellMenuViewModelAppStatusFunctions.GetUploadVisibilityMinimalCompleteHoverText(PercentProgress, completedBytes, totalBytes);
            UploadHoverText = ShellMenuViewModelAppStatusFunctions.GetUploadVisibilityMinimalUploadingHoverText(uploadSession.TotalActiveNodes);
            // Unlike the minimal view, the queue text here also includes the pending byte size.
            QueueHoverText = ShellMenuViewModelAppStatusFunctions.GetUploadVisibilityFullPendingText(uploadSession.TotalPendingNodes, uploadSession.CurrentPendingBytes);

            _log.WriteTrace($"UploadVisibilityFullViewModel: CompleteHoverText = {CompleteHoverText}; UploadHoverText = {UploadHoverText}; QueueHoverText = {QueueHoverText}");

            // The estimate comes from the cumulative average rate and is then rendered in seconds
            // or minutes.
            TimeSpan time = ShellMenuViewModelAppStatusFunctions.GetTimeRemaining(uploadSession, _log);
            TimeRemainingText = ShellMenuViewModelAppStatusFunctions.GetUploadVisibilityFullTimeRemaningText(time);

            // The taskbar text joins the three hover texts that were just set, so it must stay
            // last.
            TaskbarInfoText = ShellMenuViewModelAppStatusFunctions.GetTaskbarIconDescriptionText(CompleteHoverText, UploadHoverText, QueueHoverText);
        }
        #endregion

        #region Main Functions

        protected override async Task CloseUploadStateViewAsync()
        {
            // With the feature disabled, the else branch closes the window at once, with no timer
            // and no session reset.
            if (MainView.FeatureEnableUploadVisibility == true)
            {
                // A close countdown is already running, so a second request must not start
                // another.
                if (IsUploadVisibilityClosing == true)
                {
                    return;
                }

                _log.WriteTrace($"Full upload visibility window close requested");
                var delay = DEFAULT_CLOSE_POPUP_TIMER;

                // Only a finished session waits the full close timer and marks itself as closing.
                // Any other state closes after a delay of 0.
                if (_uploadSessionState == UploadSessionState.Finished)
                {
                    IsUploadVisibilityClosing = true;
                    _log.WriteTrace($"Full upload visibility window close timer started");
                }
                else
                {
                    delay = 0;
                }

                // After the delay, the callback clears the closing flag, closes the window and
                // resets the session. It shows the end notification only for a finished session.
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
                        // The second callback clears the flag and installs a new token source. A
                        // cancelled CancellationTokenSource stays cancelled, so the next close
                        // needs a fresh one.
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

        protected override async Task ShowUploadStateViewAsync()
        {
            // Without policy data there is no visibility mode to check, so nothing is shown.
            if (_policyService == null || _policyService.UIPolicy == null || _policyService.UIPolicy.PolicyData == null)
            {
                return;
            }

            if (_policyService.UIPolicy.PolicyData.Data.UploadVisibility != UploadVisibility.Full)
            {
                return;
            }

            _log.WriteTrace($"Full upload visibility window create requested");


            if (MainView.FeatureEnableUploadVisibility == true)
            {
                // New upload activity during a close countdown cancels it, which keeps the window
                // from closing under the user.
                if (IsUploadVisibilityClosing == true)
                {
                    _closeVisibilityCancellationTokenSource.Cancel();
                }

                // Stops a second delayed open, or a duplicate window, while one is pending or
                // shown.
                if (_isUploadVisibilityWaiting == true || IsOpen == true)
                {
                    return;
                }

                _isUploadVisibilityWaiting = true;

                // The open waits for the policy delay in milliseconds (0 when no policy service
                // exists).
                await WaitingTask.ExecAfter(ShellMenuViewModelAppStatusFunctions.GetUploadVisibilityDelay(_policyService), () =>
                    {
                        _isUploadVisibilityWaiting = false;
                        // The session may have finished or expired during the delay, and in that
                        // case no window is opened.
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
                // Without the feature, the window opens immediately, but only once.
                if (IsOpen)
                {
                    return;
                }

                OpenUploadVisibilityWindow();
            }
        }
        #endregion

        #region Open/Close Window

        private void OpenUploadVisibilityWindow()
        {
            _log.WriteTrace($"Full upload visibility window show requested");
            // The window is created on the UI dispatcher because WPF windows must belong to the
            // dispatcher thread. Invoke is synchronous, so the window has been shown before IsOpen
            // is set.
            Application.Current?.Dispatcher.Invoke(() =>
            {
                UploadFullStateView ufsw = new UploadFullStateView(_shellMenuViewModel);
                ufsw.Show();
            });

            IsOpen = true;
        }
        private void CloseUploadVisibilityWindow()
        {
            _log.WriteTrace($"Full upload visibility window close requested");
            Application.Current?.Dispatcher.Invoke(() =>
            {
                // The close runs through the dispatcher for the same reason.
                WindowService.CloseWindowIfOpen<UploadFullStateView>();
            });

            IsOpen = false;
        }

        #endregion
    }
}
