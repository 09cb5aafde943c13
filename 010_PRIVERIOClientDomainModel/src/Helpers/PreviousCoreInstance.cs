/*
 * Connects over gRPC to a Core process that is already running and shuts it down, killing it if
 * needed. Connect stores the process info, finds the process by PID, registers the link callbacks
 * and waits for a connection. The callbacks update the shared connection state, and they cancel a
 * token when the Core reports that shutdown is complete. Shutdown reads that state and that token
 * and logs with the stored info, so it relies on Connect having run first.
 */
using System.Diagnostics;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Common;
using PRIVERIO.Client.Common.PriverioLink;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Helpers;
using WELTERIA.PRIVERIO.Logger;
using Lanlalor.Priverio.Ui;
using PRIVERIO.Link;

namespace PRIVERIO.Client.DomainModel.Helpers;

public class PreviousCoreInstance
{
    private ILog _log;
    private readonly PriverioLinkListener _listener;
    private readonly IPriverioLink _priverioLink;
    private Process? _coreProcess;
    /// <summary>
    /// Starts as Disconnected, becomes Connecting inside Connect, and is then set to Connected or
    /// Disconnected only by the link callbacks.
    /// </summary>
    private GrpcState _state = GrpcState.Disconnected;

    private CoreProcessInfo? _info;
    /// <summary>
    /// Cancelled by OnPriverioStatus once the Core reports that shutdown is complete. Shutdown uses
    /// it both as an exit test and as the cancellation token of its wait loop.
    /// </summary>
    private CancellationTokenSource _isShutdownCompletedToken;

    private const int CoreConnectionTimeoutSec = 5;
    private const int CoreQuitTimeoutSec = 5;
    private const int CoreKillTimeoutSec = 5;

    public PreviousCoreInstance(ILog log)
    {
        _log = new LogWithContext(log, new LogContext { Category = "Core", Id = "PreviousInstance" });
        _listener = new PriverioLinkListener(log);
        _priverioLink = new PriverioLinkGrpc(_listener);
        _isShutdownCompletedToken = new CancellationTokenSource();
    }

    public async Task Connect(CoreProcessInfo info)
    {
        try
        {
            _info = info;

            _state = GrpcState.Connecting;
            _coreProcess = ProcessHelper.GetProcess(_info.Pid);

            var actions = new PriverioLinkActions { OnPriverioReachable = OnPriverioReachable, OnPriverioUnreachable = OnPriverioUnreachable, OnPriverioStatus = OnPriverioStatus };
            _priverioLink.SetCallbacks(actions);

            await _priverioLink.Start(_info.GrpcHost);

            // Polls every 500 ms, for at most 5 seconds, until a callback moves the state off
            // Connecting or the process is no longer running.
            await WaitingTask.ExecUntil(() => _state != GrpcState.Connecting || !IsCoreInstanceRunning(), TimeSpan.FromSeconds(CoreConnectionTimeoutSec), TimeSpan.FromMilliseconds(500), CancellationToken.None);
        }
        catch (Exception e)
        {
            _log.WriteError($"Unexpected exception connecting to Core instance with PID {_info.Pid}: {e}");
        }
    }

    public async Task Shutdown()
    {
        if (IsConnected())
        {
            _log.WriteDebug($"Try to stop Core instance with PID {_info.Pid} over RPC");

            // The condition sends a quit request each time it is checked. The loop stops once
            // shutdown is reported, the link drops or the process exits, and it runs for at most 5
            // seconds.
            await WaitingTask.ExecUntil(async () =>
            {
                await _priverioLink.OnUserQuit();
                return _isShutdownCompletedToken.IsCancellationRequested || !IsConnected() || !IsCoreInstanceRunning();
            }, TimeSpan.FromSeconds(CoreQuitTimeoutSec), TimeSpan.FromMilliseconds(500), _isShutdownCompletedToken.Token);
        }

        // The link is stopped even when no quit request was sent, for example when the state never
        // reached Connected.
        await _priverioLink.Stop();

        // Gives the process up to 5 seconds to exit on its own before the forced kill below.
        await WaitingTask.ExecUntil(() => !IsCoreInstanceRunning(), TimeSpan.FromSeconds(CoreKillTimeoutSec), TimeSpan.FromMilliseconds(500), CancellationToken.None);

        if (IsCoreInstanceRunning())
        {
            _log.WriteInfo($"Forced the termination of the Core instance with PID {_info.Pid}");
            _coreProcess?.Kill();
        }
        else
        {
            _log.WriteInfo($"Core instance with PID {_info.Pid} is terminated");
        }
    }

    /// <summary>
    /// A process that was not found counts as not running, so in that case Shutdown only logs that
    /// the process is terminated.
    /// </summary>
    private bool IsCoreInstanceRunning() => _coreProcess != null && !_coreProcess.HasExited;

    private bool IsConnected() => _state == GrpcState.Connected;

    private void OnPriverioReachable()
    {
        _log.WriteDebug($"Core with PID {_info.Pid} is connected over {_info.GrpcHost}");
        _state = GrpcState.Connected;
    }

    private void OnPriverioUnreachable()
    {
        _log.WriteDebug($"Core with PID {_info.Pid} is lost for {_info.GrpcHost}");
        _state = GrpcState.Disconnected;
    }

    private async Task OnPriverioStatus(ReportsResponse.Types.ReportStatus report)
    {
        // Only a report flagged ShutdownCompleted has any effect; all other status reports are
        // ignored.
        if (report.ShutdownCompleted)
        {
            _log.WriteDebug($"Core with PID {_info.Pid} have indicated shutdown completion");
            _isShutdownCompletedToken.Cancel();
        }
    }
}
