/*
 * Supplies MSAL with a custom sign-in UI that shows the authorization page in a WinForms window
 * hosting WebView2, then returns the redirect URI the window intercepts. The window runs on its
 * own thread. Its result or exception comes back through a local variable and the _uiException
 * field once that thread is joined, and is then returned or rethrown on the caller's thread.
 */
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Authentication.Models;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace WELTERIA.PRIVERIO.Authentication.WebView;

internal class WebView2WebUi : ICustomWebUi
{
    private readonly string _assemblyName;
    private readonly string _title;
    private readonly string _fixedWebView2Path;
    private readonly IProxyWrapper _proxyWrapper;
    private readonly BrowserMode _browserMode;
    private readonly int _ssoAuthWaitMiliSecs = 5000; // 5 secs delay for more chance of SSO without prompt

    private Exception _uiException;

    public WebView2WebUi(string assemblyName, BrowserMode browserMode, string title, string fixedWebView2Path, IProxyWrapper proxyWrapper)
    {
        _assemblyName = assemblyName;
        _browserMode = browserMode;
        _title = title;
        _fixedWebView2Path = fixedWebView2Path;
        _proxyWrapper = proxyWrapper;
    }

    /// <summary>
    /// Blocks the caller until the window closes and returns an already completed task, so the
    /// cancellation token only reaches the window itself.
    /// </summary>
    public Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
    {
        AuthorizationResult result = null;

        var thread = new Thread(() =>
        {
            try
            {
                using var authWindow = new WinFormsPanelWithWebView2(
                    _assemblyName, _browserMode,
                    authorizationUri,
                    redirectUri,
                    _ssoAuthWaitMiliSecs,
                    _title,
                    _fixedWebView2Path,
                    _proxyWrapper);
                result = authWindow.DisplayDialogAndInterceptUri(cancellationToken);
            }
            catch (Exception ex)
            {
                _uiException = ex;
            }
        });

        // WinForms and WebView2 need a single-threaded apartment. Marking the thread as background
        // keeps it from holding the process open.
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        thread.Join();

        // A missing URL with no exception means the user closed the window. So if the return line
        // is reached, result.Url is non-null.
        if (_uiException == null && result?.Url == null)
        {
            _uiException = new MsalException("User closed sign-in window without signing in");
        }
        ThrowIfTransferredException();

        return Task.FromResult(new Uri(result.Url));
    }

    private void ThrowIfTransferredException()
    {
        if (_uiException != null)
        {
            throw _uiException;
        }
    }
}
