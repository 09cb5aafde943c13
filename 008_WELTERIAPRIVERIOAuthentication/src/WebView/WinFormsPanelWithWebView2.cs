using System.Drawing;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Authentication.Models;
using static WELTERIA.PRIVERIO.Authentication.Models.Exceptions;

namespace WELTERIA.PRIVERIO.Authentication.WebView;

/// <summary>
/// Modal sign-in window holding a WebView2 control. It opens transparent and is revealed only once
/// the SSO wait has passed, so a sign-in that device single sign-on completes by itself never shows
/// on screen. Reaching the redirect URI closes the window with that URL.
/// </summary>
internal class WinFormsPanelWithWebView2 : Form
{
    private const int UIWidth = 566;

    private readonly string _assemblyName;
    private readonly BrowserMode _browserMode;
    private readonly Uri _startUri;
    private readonly Uri _endUri;
    private readonly string _fixedWebView2Path;
    private readonly IProxyWrapper _proxyWrapper;
    private readonly System.Windows.Forms.Timer _revealTimer;

    private WebView2 _webView2;
    private AuthorizationResult _result;
    private Exception _browserException;

    public WinFormsPanelWithWebView2(string assemblyName, BrowserMode browserMode, Uri startUri, Uri endUri,
        int ssoAuthWaitMiliSecs, string title, string fixedWebView2Path, IProxyWrapper proxyWrapper)
    {
        // A runtime older than the caller's minimum is never started.
        if (browserMode == BrowserMode.WebView2BadVersion)
        {
            throw new WebViewVersionTooLowException("The installed WebView2 runtime is older than the version required");
        }

        _assemblyName = assemblyName;
        _browserMode = browserMode;
        _startUri = startUri;
        _endUri = endUri;
        _fixedWebView2Path = fixedWebView2Path;
        _proxyWrapper = proxyWrapper;

        InitializeComponent(title);

        _revealTimer = new System.Windows.Forms.Timer { Interval = Math.Max(ssoAuthWaitMiliSecs, 1) };
        _revealTimer.Tick += RevealWindow;
    }

    /// <summary>
    /// Shows the window modally on the calling (STA) thread until the redirect URI is reached, the
    /// user closes it or the token is cancelled. A browser that fails to start throws here, for
    /// example WebView2RuntimeNotFoundException when no runtime is installed.
    /// </summary>
    public AuthorizationResult DisplayDialogAndInterceptUri(CancellationToken cancellationToken)
    {
        _webView2.NavigationStarting += WebView2Control_NavigationStarting;
        Load += StartBrowser;

        DialogResult uiResult;
        using (cancellationToken.Register(CloseIfOpen))
        {
            uiResult = ShowDialog();
            cancellationToken.ThrowIfCancellationRequested();
        }

        if (_browserException != null)
        {
            throw _browserException;
        }

        if (uiResult != DialogResult.OK)
        {
            _result = new AuthorizationResult(AuthorizationStatus.UserCancel, null);
        }

        return _result;
    }

    private void InitializeComponent(string title)
    {
        // Height is 70% of the working area, scaled back by the display zoom.
        var screen = Screen.PrimaryScreen;
        int uiHeight = (int)(Math.Max(screen?.WorkingArea.Height ?? 0, 160) * 70.0 / WindowsDpiHelper.ZoomPercent);

        SuspendLayout();

        _webView2 = new WebView2
        {
            Dock = DockStyle.Fill,
            MinimumSize = new Size(20, 20),
            Name = "WebView2",
            TabIndex = 1
        };

        AutoScaleDimensions = new SizeF(6, 13);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(UIWidth, uiHeight);
        Controls.Add(_webView2);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Name = "BrowserAuthenticationWindow";
        StartPosition = FormStartPosition.CenterScreen;
        Text = title ?? string.Empty;
        ShowIcon = false;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = true;
        // Hidden until the SSO wait has passed.
        Opacity = 0;

        ResumeLayout(false);
    }

    private async void StartBrowser(object sender, EventArgs e)
    {
        try
        {
            var options = new CoreWebView2EnvironmentOptions
            {
                AllowSingleSignOnUsingOSPrimaryAccount = _browserMode == BrowserMode.WebView2WithDeviceSSO,
                AdditionalBrowserArguments = ProxyArguments()
            };
            var userDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _assemblyName, "WebView2");
            var browserFolder = _browserMode == BrowserMode.WebView2Fixed ? _fixedWebView2Path : null;

            var environment = await CoreWebView2Environment.CreateAsync(browserFolder, userDataFolder, options);
            await _webView2.EnsureCoreWebView2Async(environment);

            var settings = _webView2.CoreWebView2.Settings;
            settings.AreDefaultContextMenusEnabled = false;
            settings.AreDevToolsEnabled = false;
            settings.AreHostObjectsAllowed = false;
            settings.IsZoomControlEnabled = false;
            settings.AreBrowserAcceleratorKeysEnabled = false;

            _webView2.CoreWebView2.Navigate(_startUri.AbsoluteUri);
            _revealTimer.Start();
        }
        catch (Exception ex)
        {
            // Handed to the caller once the window has closed.
            _browserException = ex;
            DialogResult = DialogResult.Abort;
        }
    }

    /// <summary>
    /// Routes the browser through the proxy the wrapper finds for the sign-in page, if any.
    /// </summary>
    private string ProxyArguments()
    {
        var proxy = _proxyWrapper?.GetProxy(_startUri);
        if (proxy == null || proxy == _startUri || _proxyWrapper.IsBypassed(_startUri))
        {
            return null;
        }

        return $"--proxy-server=\"{proxy.GetLeftPart(UriPartial.Authority)}\"";
    }

    private void WebView2Control_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
    {
        var url = new Uri(e.Uri);
        if (url.Authority.Equals(_endUri.Authority, StringComparison.OrdinalIgnoreCase) &&
            url.AbsolutePath.Equals(_endUri.AbsolutePath))
        {
            // The redirect page itself is never loaded; its URL carries the authorization code.
            e.Cancel = true;
            _result = new AuthorizationResult(AuthorizationStatus.Success, e.Uri);
            DialogResult = DialogResult.OK;
        }
    }

    private void RevealWindow(object sender, EventArgs e)
    {
        _revealTimer.Stop();
        Opacity = 1;
        Activate();
    }

    private void CloseIfOpen()
    {
        if (IsHandleCreated && !IsDisposed)
        {
            BeginInvoke(Close);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _revealTimer?.Dispose();
        }

        base.Dispose(disposing);
    }
}
