/*
 * Waits on a background thread for a machine-wide named manual-reset event and raises OnEvent when
 * another process sets it. Start begins one wait. Stop sets a private cancellation event and joins
 * the thread, so the two events race in a single WaitAny. After one wait ends, whether by signal
 * or by cancellation, the thread exits, and Start must be called again to wait again.
 */
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using PRIVERIO.Client.NotificationProcess.Handlers;
using PRIVERIO.Client.NotificationProcess.Service;
using Microsoft.Win32;

namespace PRIVERIO.Client.NotificationProcess.Helpers;

public class SystemEventMonitor
{
    private readonly string _eventName;
    private readonly EventWaitHandle _cancelationEvent;
    private readonly EventWaitHandle _namedEvent;

    private Thread? _thread;

    public event EventHandler? OnEvent;

    public SystemEventMonitor(string name)
    {
        // The Global\ prefix places the name in the namespace shared by all sessions; for example,
        // "InstantShutdownEvent" becomes Global\PRIVERIO.InstantShutdownEvent.
        _eventName = @"Global\PRIVERIO." + name;

        // Full control is granted to the world SID, so processes under other accounts can open and
        // set the event.
        var eventRights = new EventWaitHandleAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), EventWaitHandleRights.FullControl, AccessControlType.Allow);
        var security = new EventWaitHandleSecurity();
        security.AddAccessRule(eventRights);

        // This creates the event, or opens it if it already exists, and discards the created-new
        // flag; because it is manual-reset, an event already set before Start makes the wait
        // return at once.
        _namedEvent = EventWaitHandleAcl.Create(false, EventResetMode.ManualReset, _eventName, out bool _, security);
        _cancelationEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
    }

    public void Start()
    {
        Stop();

        _thread = new Thread(OnEventTracking);
        _thread.Start();
    }

    /// <summary>
    /// Stops the monitor method if is running (any error will be thrown)
    /// </summary>
    public void Stop()
    {
        if (_thread != null)
        {
            _cancelationEvent.Set();
            // Join blocks the caller until WaitAny wakes on index 0 and the thread ends.
            _thread.Join();
        }

        _thread = null;

        //reset for restarting the thread
        _cancelationEvent.Reset();
    }

    /// <summary>
    /// Called when tracking an event and the close request is received
    /// </summary>
    private void OnEventTracking()
    {
        IPCHandler.WriteToStandardOutputInfo($"Wait system event for {_eventName}");
        // WaitAny returns the lowest index among the signalled handles, so if both are set,
        // cancellation (0) wins and OnEvent is not raised.
        switch (WaitHandle.WaitAny(new WaitHandle[] { _cancelationEvent, _namedEvent }))
        {
            case 1:
                IPCHandler.WriteToStandardOutputInfo($"Event {_eventName} detected");
                // Handlers run on this background thread, not on the thread that called Start.
                OnEvent?.Invoke(this, new EventArgs());
                break;

            default:
                IPCHandler.WriteToStandardOutputInfo($"Event {_eventName} not detected");

                break;
        }
    }
}
