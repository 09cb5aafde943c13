/*
 * Declares the notifications a UI-host link gives its listener: lifecycle, connection changes and
 * RPC errors.
 */
using System;

namespace PRIVERIO.Link
{
    public interface IUiHostLinkListener
    {
        void SetCallbacks(UiHostLinkActions actions);
        void Start();
        void Stop();
        void Connected();
        void Disconnected();

        // Error
        void OnRpcError(Exception exception);
    }
}
