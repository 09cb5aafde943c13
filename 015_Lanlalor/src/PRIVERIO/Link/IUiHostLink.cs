/*
 * Declares the UI-host link: register callbacks, start against an address, set the show handler
 * and forward tray icon changes.
 */
using System;
using Lanlalor.Priverio.Rpc.UiHost;

namespace PRIVERIO.Link
{
    // Service managing tthe UiHost server operation
    public interface IUiHostLink
    {
        void SetCallbacks(UiHostLinkActions actions);
        System.Threading.Tasks.Task Start(string address);

        void SetOnShow(Action onShow);
        System.Threading.Tasks.Task OnTrayChange(ChangeTrayIconRequest request);
    }
}
