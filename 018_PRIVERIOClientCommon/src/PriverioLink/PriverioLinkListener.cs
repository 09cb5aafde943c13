using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Link;
using WELTERIA.PRIVERIO.Logger;
using Lanlalor.Priverio.Ui;
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.Common.PriverioLink
{
  /// <summary>
  /// PriverioLinkListener handles various events from priverio core
  /// </summary>
  public class PriverioLinkListener : IPriverioLinkListener
  {
    /// <summary>
    /// Callback entry point for UI events from priverio core
    /// </summary>
    private PriverioLinkActions   _actions;

    /// <summary>
    /// One permit serialises every report handler, sync and async, so no two reports are handled at
    /// once. The permit is released in finally even when a handler throws.
    /// </summary>
    private SemaphoreSlim    _reportSemaphore = new( 1 );

    private bool             _isStarted;

    ILog _log;


    /// <summary>
    /// Priverio client callback handler
    /// </summary>
    /// <param name="log">Log file</param>
    public PriverioLinkListener( WELTERIA.PRIVERIO.Logger.ILog log )
    {
      _log = new WELTERIA.PRIVERIO.Logger.LogWithContext(log, new LogContext { Category = nameof( LogCategory.Core ), Id = nameof( LogCategory.Link ) } );
    }

    /// <summary>
    /// Set the callback for the events from priverio core
    /// </summary>
    /// <param name="actions"></param>
    public void SetCallbacks( PriverioLinkActions actions)
    {
      // This must be set before sync error, resolved and conflict reports arrive, since those
      // handlers use _actions without a null check.
      _actions = actions;
    }

    /// <summary>
    /// Start the client
    /// </summary>
    public void Start()
    {
      _log.WriteDebug( "Core client started" );
      _isStarted = true;
    }

    /// <summary>
    /// Stop the client
    /// </summary>
    public void Stop()
    {
      _log.WriteDebug( "Core client stopped" );
      _isStarted = false;
    }

    /// <summary>
    /// Notify that a connection was established
    /// </summary>
    public void Connected()
    {
      // Connect and disconnect are dropped while not started, but report callbacks are forwarded
      // whatever the Start or Stop state.
      if ( _isStarted )
      {
        _log.WriteDebug( "Core client reached" );
        _actions?.OnPriverioReachable?.Invoke();
      }
    }

    /// <summary>
    /// Notify that a connection was lost
    /// </summary>
    public void Disconnected()
    {
      if( _isStarted )
      {
        _log.WriteDebug( "Core client disconnected" );
        _actions?.OnPriverioUnreachable?.Invoke();
      }
    }

    public void OnRpcLog(string text )
    {
      _log.WriteDebug( text );
    }

    public void OnRpcError( Exception exception)
    {
      // Only the exception message is logged, not its stack trace.
      _log.WriteError( "PriverioLink error: {0}", null, nameof( OnRpcError ), exception.Message );
        
    }

    /// <summary>
    /// regular report sync status
    /// </summary>
    /// <param name="report">sync errors report</param>
    public void ReportSyncError( ReportsResponse.Types.ReportSyncError report )
    {
      // Wait blocks the calling RPC thread, possibly while an async handler below holds the
      // permit.
      _reportSemaphore.Wait();
      _log.WriteDebug( "New ReportSyncError from Core: " + report.ErrorId );

      try
      {
        _actions.OnReportSyncError ? .Invoke( report );
      }
      finally
      {
        _reportSemaphore.Release();
      }
    }

    /// <summary>
    /// report when a sync error was resolved
    /// </summary>
    /// <param name="report">resolved sync error report</param>
    public void ReportSyncErrorResolved( ReportsResponse.Types.ReportSyncErrorResolved report )
    {
      _reportSemaphore.Wait();
      _log.WriteDebug( "New ReportSyncErrorResolved from Core: " + report.ErrorId );
      try
      {
        _actions.OnReportSyncErrorResolved ? .Invoke( report );
      }
      finally
      {
        _reportSemaphore.Release();
      }
    }

    /// <summary>
    /// report when a sync conflict was detected
    /// </summary>
    /// <param name="report">report sync conflict</param>
    public void ReportSyncConflict( ReportsResponse.Types.ReportSyncConflict report )
    {
      _reportSemaphore.Wait();
      _log.WriteDebug( "New ReportSyncConflict from Core: " + report.ConflictId );

      try
      {
        _actions.OnReportSyncConflict ? .Invoke( report );
      }
      finally
      {
        _reportSemaphore.Release();
      }
    }

    /// <summary>
    /// regular report error
    /// </summary>
    /// <param name="report">error report</param>
    public async Task ReportError( ReportsResponse.Types.ReportError report )
    {
      // WaitAsync does not block the caller. The permit is held for the whole awaited handler, so
      // the synchronous reports wait until it completes.
      await _reportSemaphore.WaitAsync();

      _log.WriteDebug( "New ReportError from Core: " + report.ErrorId );
      try
      {
        if ( _actions?.OnReportError != null )
        {
          await _actions.OnReportError.Invoke( report );
        }
      }
      finally
      {
        _reportSemaphore.Release();
      }
    }

    /// <summary>
    /// report when a error was disappeared/solved/resolved
    /// </summary>
    /// <param name="report">resolved error report</param>
    public void ReportErrorResolved( ReportsResponse.Types.ReportErrorResolved report )
    {
      _reportSemaphore.Wait();
      _log.WriteDebug( "New ReportErrorResolved from Core: " + report.ErrorId );
      try
      {
        _actions?.OnErrorResolved ? .Invoke( report );
      }
      finally
      {
        _reportSemaphore.Release();
      }
    }

    /// <summary>
    /// regular status
    /// </summary>
    /// <param name="report">status was changed</param>
    public async Task ReportStatus( ReportsResponse.Types.ReportStatus report )
    {
      await _reportSemaphore.WaitAsync();
      _log.WriteDebug( "New ReportStatus from Core" );
      try
      {
        if ( _actions?.OnPriverioStatus != null )
        {
          await _actions.OnPriverioStatus.Invoke( report );
        }
      }
      finally
      {
        _reportSemaphore.Release();
      }
    }

    /// <summary>
    /// regular activity report
    /// </summary>
    /// <param name="report">activity reported</param>
    public void ReportActivity( ReportsResponse.Types.ReportActivity report )
    {
      _reportSemaphore.Wait();
      _log.WriteDebug( "New ReportActivity from Core: " + report.ActivityId );

      try
      {
        _actions?.OnReportActivity ? .Invoke( report );
      }
      finally
      {
        _reportSemaphore.Release();
      }
    }

    /// <summary>
    /// regular upload session report
    /// </summary>
    /// <param name="report">upload session reported</param>
    public void ReportUploadSession( ReportsResponse.Types.ReportUploadSession report )
    {
      _reportSemaphore.Wait();
      _log.WriteDebug( "New ReportUploadSession from Core: " + report.UploadSessionId );

      try
      {
        _actions?.OnReportUploadSession ? .Invoke( report );
      }
      finally
      {
        _reportSemaphore.Release();
      }
    }

    /// <summary>
    /// HTTP telemetry event report
    /// </summary>
    /// <param name="report">telemetry event reported</param>
    public void ReportHttpTelemetryEvent( ReportsResponse.Types.ReportHttpTelemetryEvent report )
    {
      _reportSemaphore.Wait();
      _log.WriteTrace( "New ReportHttpTelemetryEvent from Core" );

      try
      {
        _actions?.OnReportHttpTelemetryEvent ? .Invoke( report );
      }
      finally
      {
        _reportSemaphore.Release();
      }
    }
  }
}
