/*
 * Watches a machine-wide named Windows event and raises OnEvent when it is signalled. The
 * constructor creates or opens a manual-reset event under the Global\PRIVERIO. prefix with an
 * access rule granting everyone full control, plus a private cancellation event. Start stops any
 * earlier watch, then launches a thread that waits on both events. Stop sets the cancellation
 * event, joins the thread and resets cancellation, so Start can run again.
 */
using System;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using WELTERIA.PRIVERIO.Logger;
using PRIVERIO.Client.Common.Enums;
using ILog = WELTERIA.PRIVERIO.Logger.ILog;

namespace PRIVERIO.Client.Common.Helpers;

[SupportedOSPlatform( "windows" )]
public class SystemEventMonitor
{
  private readonly string              _eventName;
  private readonly EventWaitHandle     _cancelationEvent;
  private readonly EventWaitHandle     _namedEvent;
  private          Thread?             _thread;
  private readonly ILog?               _logger;
  public event EventHandler? OnEvent;

  public SystemEventMonitor( ILog logger, string name )
  {
    _logger = new LogWithContext(logger, new LogContext {Category = nameof(LogCategory.Utils) });

    _eventName = @"Global\PRIVERIO." + name;
    var sid  = new SecurityIdentifier( WellKnownSidType.WorldSid, null );
    var rule = new EventWaitHandleAccessRule( sid, EventWaitHandleRights.FullControl, AccessControlType.Allow );
    var es   = new EventWaitHandleSecurity();

    es.AddAccessRule( rule );

    // Manual reset means a signalled named event stays set until something resets it, so a monitor
    // restarted after a signal fires again at once.
    _namedEvent = EventWaitHandleAcl.Create( false, EventResetMode.ManualReset, _eventName, out _, es );

    _cancelationEvent = new EventWaitHandle( false, EventResetMode.ManualReset );
  }

  /// <summary>
  /// Start waiting for event
  /// </summary>
  public void Start()
  {

    // Stop monitoring if it was started before
    Stop();

    _thread = new Thread( OnEventTracking );
    _thread.Start();
  }

  /// <summary>
  /// Request monitoring stop
  /// </summary>
  public void Stop()
  {
    if ( _thread != null )
    {
      _cancelationEvent.Set();
      _thread.Join();
    }

    _thread = null;
    _cancelationEvent.Reset();
  }

  private void OnEventTracking()
  {
    _logger?.WriteDebug( "Wait system event for " + _eventName );

    // WaitAny returns the index of the signalled handle: 0 is cancellation, 1 is the named event.
    // Each thread waits only once, so OnEvent fires at most once per Start.
    if ( WaitHandle.WaitAny ( new WaitHandle[ ] { _cancelationEvent, _namedEvent } ) == 1 )
    {
      _logger?.WriteDebug( "Event " + _eventName + " detected" );
      OnEvent?.Invoke( this, new EventArgs() );
      return;
    }

    _logger?.WriteDebug( "Event " + _eventName + " not detected" );
  }
}
