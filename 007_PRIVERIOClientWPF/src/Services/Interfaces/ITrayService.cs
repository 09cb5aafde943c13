/*
 * Contract for the system tray icon. It exposes the WinForms NotifyIcon, read-only views of
 * several client states and an issue counter. Through this interface, each state can change only
 * by its matching Set method. User actions from the tray reach the owner through settable delegate
 * properties, so the owner assigns a handler such as OnExit instead of subscribing to an event.
 */
using PRIVERIO.Client.Common.Enums;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface ITrayService
{
    public NotifyIcon NotifyIcon { get; }
    public PausedState PausedState { get; }
    public SyncingState SyncingState { get; }
    public UserSignedInState UserSignedInState { get; }
    public LicenceState LicenceState { get; }
    public MappingState MappingState { get; }
    public ConnectionState ConnectionState { get; }
    public AuthenticationState AuthenticationState { get; }
    public int IssueCount { get; }

    /// <summary>
    /// Unlike the other handlers, the pause handler takes a uint argument and returns a Task, so it
    /// can run asynchronously.
    /// </summary>
    public Func<uint, Task> OnPause { get; set; }
    public Action OnSignIn { get; set; }
    public Action OnSignOut { get; set; }
    public Action OnAbout { get; set; }
    public Action OnExit { get; set; }
    public Action OnDoubleClick {  get; set; }
    public Action OnOpenMenu { get; set; }
    public Action OnOpenIssuesView { get; set; }
    public Action OnDiagnosticOpenLogs { get; set; }
    /// <summary>
    /// This is the only handler besides OnPause that takes an argument, a bool.
    /// </summary>
    public Action<bool> OnDiagnosticCreateSupportPackage { get; set; }
    public Action OnDiagnosticCopyPolicies { get; set; }

    public void DisposeTray();
    public void SetSignedInState(UserSignedInState signedInState);
    public void SetPausedState(PausedState pauseState);
    public void SetSyncingState(SyncingState syncingState);
    public void SetLicenceState(LicenceState licenceState);
    public void SetConnectionState(ConnectionState connectionState);
    public void SetMappingState(MappingState mappingState);
    public void SetAuthenticatedState(AuthenticationState authenticationStatus);
    /// <summary>
    /// IssueCount has only a getter, so AddIssue and RemoveIssue are the only members here that
    /// change it.
    /// </summary>
    public void AddIssue();
    public void RemoveIssue();
    public void SetDrivesMountedState(bool allDrivesMounted);
    public void SetContextDisplayMode();
}
