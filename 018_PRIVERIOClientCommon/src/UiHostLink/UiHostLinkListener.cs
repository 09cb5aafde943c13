/*
 * Turns UI host connection events into log lines and callback calls: Connected and Disconnected
 * forward to the UiHostLinkActions set through SetCallbacks, but only between Start and Stop. Logs
 * go through a wrapper that tags them with the Headless category. Errors from the link are only
 * logged, whatever the start state.
 */
using PRIVERIO.Link;
using WELTERIA.PRIVERIO.Logger;
using  System;

namespace PRIVERIO.Client.Common.UiHostLink
{
    public class UiHostLinkListener : IUiHostLinkListener
    {
        private readonly ILog _log;
        /// <summary>
        /// Stays false until Start, so events that arrive before Start or after Stop are dropped
        /// without logging.
        /// </summary>
        private bool _isStarted;

        private UiHostLinkActions _actions;

        public UiHostLinkListener(ILog log)
        {
            _log = new LogWithContext(log, new LogContext() { Category = "Headless" });
        }

        public void SetCallbacks(UiHostLinkActions actions)
        {
            _actions = actions;
        }

        public void Start()
        {
            _log.WriteDebug("UI host client started");
            _isStarted = true;
        }

        public void Stop()
        {
            _log.WriteDebug("UI host client stopped");
            _isStarted = false;
        }

        public void Connected()
        {
            if (!_isStarted)
            {
                return;
            }

            _log.WriteDebug("UI host client reached");
            _actions?.OnUiHostReachable();
        }

        public void Disconnected()
        {
            if (!_isStarted)
            {
                return;
            }

            _log.WriteDebug("UI host client disconnected");
            _actions?.OnUiHostUnreachable();
        }

        public void OnRpcError(Exception exception)
        {
            _log.WriteError("UiHostLink error: {0}", null, nameof(OnRpcError), exception.Message);
        }
    }
}
