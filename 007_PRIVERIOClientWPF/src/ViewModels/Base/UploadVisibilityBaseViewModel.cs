using System.CodeDom.Compiler;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Common;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.ViewModel;
using PRIVERIO.Client.WPF.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using WELTERIA.PRIVERIO.Logger;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace PRIVERIO.Client.WPF.ViewModels.Base
{
  /// <summary>
  /// Base class for managing upload visibility and state updates in the Client WPF application.
  /// </summary>
  public abstract partial class UploadVisibilityBaseViewModel : ObservableObject
  {
    protected const int DEFAULT_CLOSE_POPUP_TIMER = 5 * 1000;
    protected readonly ShellMenuViewModel _shellMenuViewModel;
    protected readonly ILog _log;
    protected readonly IGrpcRouter _grpcRouter;
    protected readonly IPolicyService _policyService;
    protected UploadSessionState _uploadSessionState;
    protected int _checkNoChangeCounter;
    protected bool _isUploadVisibilityWaiting;

    /// <summary>
    /// Gets or sets a flag to keep track if an upload visibility close is in progress.
    /// </summary>
    [ObservableProperty]
    private bool isUploadVisibilityClosing = false; // Initialized to false

    protected ulong _lastCumulativeUploadTimeMilliseconds;
    protected ulong _lastRecordedTotalActiveBytes;

    /// <summary>
    /// Gets or sets percent progress
    /// </summary>
    [ObservableProperty]
    private int percentProgress;

    /// <summary>
    /// Gets or sets upload hover text
    /// </summary>
    [ObservableProperty]
    private string uploadHoverText = "";

    /// <summary>
    /// Gets or sets complete hover text
    /// </summary>
    [ObservableProperty]
    private string completeHoverText = "";

    /// <summary>
    /// Gets or sets queue hover text
    /// </summary>
    [ObservableProperty]
    private string queueHoverText = "";

    /// <summary>
    /// Gets or sets Estimated Time Remaining (ETA) text
    /// </summary>
    [ObservableProperty]
    private string timeRemainingText = "";

    /// <summary>
    /// Gets the total number of file error
    /// </summary>
    private ulong _fileErrors;

    /// <summary>
    /// Gets or sets a value indicating whether to show file errors
    /// </summary>
    [ObservableProperty]
    private bool showErrors;
    private bool _showConnectionIssue;

    /// <summary>
    /// Gets the value for 'upload_visibility_window_position' in client.policy
    /// </summary>
    public UploadVisibilityWindowPosition? UploadVisibilityWindowPosition => _policyService?.UIPolicy.PolicyData.Data.UploadVisibilityWindowPosition;

    /// <summary>
    /// Gets or sets a value indicating whether upload visibility popup position has been set
    /// </summary>
    public bool IsPositionSet { get; set; }

    /// <summary>
    /// Gets or sets the popup's Top setting
    /// </summary>
    public double Top { get; set; }

    /// <summary>
    /// Gets or sets the popup's Left setting
    /// </summary>
    public double Left { get; set; }

    /// <summary>
    /// Gets a value indicating whether popup is open
    /// </summary>
    public bool IsOpen { get; protected set; }

    /// <summary>
    /// Gets a value indicating whether to display the upload state
    /// </summary>
    public bool UploadStateViewClosed { get; set; }

    /// <summary>
    /// Gets the total number of file error
    /// </summary>
    public ulong FileErrors
    {
      get => _fileErrors;
      protected set
      {
        if (Application.Current != null)
        {
          // Marshal onto the UI thread so the change notification and ShowErrors update are raised
          // where bound WPF controls can observe them; Invoke blocks the caller until both are
          // applied.
          Application.Current.Dispatcher.Invoke(() =>
          {
            SetProperty(ref _fileErrors, value);
            // ShowErrors is derived, never set on its own: any non-zero count shows errors, zero
            // hides them.
            ShowErrors = _fileErrors != 0;
          });
        }
        else
        {
          // With no WPF application (for example under tests), the same update runs directly on
          // the calling thread.
          SetProperty(ref _fileErrors, value);
          ShowErrors = _fileErrors != 0;
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to show connection issues
    /// </summary>
    public bool ShowConnectionIssue
    {
      get => _showConnectionIssue;

      set
      {
        if (Application.Current != null)
        {
          // Same UI-thread marshalling as FileErrors, so a connection flag raised from a
          // background event reaches bindings safely.
          Application.Current.Dispatcher.Invoke(() =>
          {
            SetProperty(ref _showConnectionIssue, value);
          });
        }
        else
        {
          SetProperty(ref _showConnectionIssue, value);
        }
      }
    }

    /// <summary>
    /// Constructs an instance of the UploadVisibilityBaseViewModel class.
    /// </summary>
    public UploadVisibilityBaseViewModel(IPolicyService policyService, IGrpcRouter grpcRouter, ShellMenuViewModel shellMenuViewModel, ILog log)
    {
      _grpcRouter = grpcRouter;
      _policyService = policyService;
      _shellMenuViewModel = shellMenuViewModel;
      // All log entries from this view model are tagged with the "UI" category.
      _log = new LogWithContext(log, new LogContext { Category = "UI" });
      // Reset before subscribing to events so counters, hover text and progress start from a known
      // state before any session update arrives.
      ResetSession();

      // Session updates arrive from the gRPC router off the UI thread; the setters above handle
      // the marshalling.
      _grpcRouter.UploadSessionReported += async (sender, e) =>
      {
        _log.WriteDebug($"Grpc UploadSession {e.UploadSessionId} [{e.State}] received");

        // Session-driven show and close only happen when the multi-session feature is on;
        // otherwise the shell menu events below drive the popup.
        if (!MainView.FeatureEnableUploadVisibility)
        {
          return;
        }

        await ProcessUploadSessionStateAsync(e);
      };

      shellMenuViewModel.ShowUploadVisibilityPopupEventHandler += async (sender, e) =>
      {
        // The two paths are mutually exclusive on the same flag, so the popup is never opened both
        // by sessions and by the menu.
        if (MainView.FeatureEnableUploadVisibility)
        {
          // New Multi-Session Design, don't try to open outdated window
          return;
        }

        await ShowUploadStateViewAsync();
      };

      shellMenuViewModel.CloseUploadVisibilityPopupEventHandler += async (sender, e) =>
      {
        if (MainView.FeatureEnableUploadVisibility)
        {
          // New Multi-Session Design, don't try to open outdated window
          return;
        }

        await CloseUploadStateViewAsync();
      };
    }

    /// <summary>
    /// Update the state of the top bar button elements to an empty string
    /// </summary>
    public void ResetSession()
    {
      UploadHoverText = string.Empty;
      CompleteHoverText = string.Empty;
      QueueHoverText = string.Empty;
      // Zero errors also clears ShowErrors through the FileErrors setter.
      FileErrors = Constants.Zero;
      // An idle state reads as 100 percent rather than 0, so no stale partial progress is shown.
      PercentProgress = 100;
      // Whatever uses the no-change counter starts over after a reset.
      _checkNoChangeCounter = Constants.Zero;
    }

    /// <summary>
    /// Updates FileErrors with the total file errors read from the GRPC session.
    /// </summary>
    /// <param name="uploadSession">
    /// It contains all information about file error.
    /// </param>
    public void UpdateFileErrors(GrpcUploadSession uploadSession)
    {
      // Replaces the count with the session total rather than adding, so repeated reports of the
      // same session do not double-count.
      FileErrors = uploadSession.TotalErrorNodes;
    }

    /// <summary>
    /// Processes the upload session from new Grpc UploadSession sent by Notification Engine.
    /// </summary>
    /// <param name="uploadSession">Loaded Grpc UploadSession object.</param>
    /// <returns>
    /// Update UploadHoverText, CompleteHoverText, QueueHoverText.
    /// And open or close view when total progress reaches 0.
    /// </returns>
    protected async Task ProcessUploadSessionStateAsync(GrpcUploadSession uploadSession)
    {
      // Recorded before the switch so derived classes see the latest state even for states ignored
      // below.
      _uploadSessionState = uploadSession.State;

      switch (uploadSession.State)
      {
        case UploadSessionState.Started:
          _log.WriteDebug($"ProcessUploadSessionStateAsync UploadSessionState.Started {uploadSession.UploadSessionId}");
          // Text is updated before the view opens so it never shows stale values.
          UpdateProgressText(uploadSession);
          await ShowUploadStateViewAsync();
          break;

        case UploadSessionState.Underway:
          // Underway updates are frequent, so they log at trace level and only refresh text.
          _log.WriteTrace($"ProcessUploadSessionStateAsync UploadSessionState.Underway {uploadSession.UploadSessionId}");
          UpdateProgressText(uploadSession);
          break;

        case UploadSessionState.Finished:
          _log.WriteDebug($"ProcessUploadSessionStateAsync UploadSessionState.Finished {uploadSession.UploadSessionId}");
          // Finished and Expired both refresh text once more before closing, so the last figures
          // are applied.
          UpdateProgressText(uploadSession);
          await CloseUploadStateViewAsync();
          break;

        case UploadSessionState.Expired:
          _log.WriteDebug($"ProcessUploadSessionStateAsync UploadSessionState.Expired {uploadSession.UploadSessionId}");
          UpdateProgressText(uploadSession);
          await CloseUploadStateViewAsync();
          break;

        // Other states are stored but change neither text nor view.
        default:
          break;
      }
    }

    /// <summary>
    /// Update upload complete, and queue text.
    /// </summary>
    /// <param name="uploadSession">Loaded Grpc UploadSession object.</param>
    public abstract void UpdateProgressText(GrpcUploadSession uploadSession);

    /// <summary>
    /// Show the upload/download state view
    /// </summary>
    protected abstract Task ShowUploadStateViewAsync();

    /// <summary>
    /// Close upload/download state view
    /// </summary>
    protected abstract Task CloseUploadStateViewAsync();
  }
}
