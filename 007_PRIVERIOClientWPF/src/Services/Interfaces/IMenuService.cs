/*
 * A menu contract made of bindable commands, a caller-supplied asynchronous pause callback that
 * takes a uint, and setters. Through these setters the application pushes authentication,
 * connection, drive-mount, licence, mapping, sign-in, log-level and diagnostics-override state
 * into the menu. PauseCalled with ResumeCalled, and AddIssue with RemoveIssue, are paired
 * notifications whose effect is left to the implementation.
 */
using PRIVERIO.Client.Common.Enums;

using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface IMenuService
{
    Func<uint, Task> PauseAction { get; set; }

    ICommand SettingsCommand { get; set; }
    ICommand ExitCommand { get; set; }
    ICommand IssuesViewCommand { get; set; }
    ICommand ActivityViewCommand { get; set; }
    ICommand PauseCommand { get; set; }
    ICommand ResumeCommand { get; set; }

    ICommand OnDiagnosticOpenLogs { get; set; }
    ICommand OnDiagnosticDeleteLogs { get; set; }
    ICommand OnDiagnosticCopyPolicies { get; set; }
    ICommand OnDiagnosticCreateSupportPackage { get; set; }
    ICommand OnChangeLogLevelCommand { get; set; }
    ICommand OnResetLogLevelCommand { get; set; }
    ICommand OnOperationalSuspendOverride { get; set; }
    ICommand OnOperationalSuspendNormal { get; set; }

    /// <summary>
    /// A flag callers set to mark the exit entry as disabled; it is held separately from
    /// ExitCommand.
    /// </summary>
    bool IsExitDisabled { get; set; }

    void AddIssue();
    void PauseCalled();
    void RemoveIssue();
    void ResumeCalled();
    void SetAuthenticatedState(AuthenticationState authenticationStatus);
    void SetConnectionState(ConnectionState networkConnectionStatus);
    void SetDrivesMountedState(bool allDrivesMounted);
    void SetLicenceState(LicenceState licensed);
    void SetMappingState(MappingState notFound);
    void SetSignedInState(UserSignedInState userSignedIn);
    void SetSelectedLogLevel();
    void SetDiagnosticsOverrdeStatus(bool overrideEnabled);
}
