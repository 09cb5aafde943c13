using System.Runtime.InteropServices;
using PRIVERIO.Client.ViewModel.Languages;
using PRIVERIO.Client.WPF.Services.Interfaces;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.WPF.Services;
public class ShutdownService : IShutdownService
{
    #region Shutting down Windows Session Protocol

    //Windows Shutdown Reason Functions  
    /// <summary>
    /// Send the reason why the app is blocking system shutdown.
    /// </summary>
    /// <param name="hWnd">
    /// The window that is blocking shutdown.
    /// </param>
    /// <param name="reason">
    /// The reason a user can see why the system is not shutting down.
    /// </param>
    [DllImport("user32.dll", SetLastError = true)]
    static extern bool ShutdownBlockReasonCreate(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] string reason);

    /// <summary>
    /// Stop blocking system shutdown.
    /// </summary>
    /// <param name="hWnd">
    /// The window that blocked shutting down.
    /// </param>
    [DllImport("user32.dll", SetLastError = true)]
    static extern bool ShutdownBlockReasonDestroy(IntPtr hWnd);

    public event EventHandler? ShowParentWindow;
    public event EventHandler? HideParentWindow;
    public event EventHandler? Close;
    public event EventHandler? Terminate;

    #endregion

    private readonly ILog _log;
    private const int TRUE = 0x1;
    private const int FALSE = 0x0;

    private const int WM_QUERYENDSESSION = 0x0011;
    private const int WM_ENDSESSION = 0x0016;

    private const long ENDSESSION_CRITICAL = 0x40000000;

    private IntPtr _hwnd;

    public ShutdownService(ILog log)
    {
        _log = new LogWithContext(log, new LogContext { Category = "UI" });
    }

    /// <summary>
    /// May be called only once per instance; a second call throws so the hook and block reason stay
    /// tied to one window.
    /// </summary>
    public void Init(IntPtr hwnd)
    {
        if (_hwnd != IntPtr.Zero)
        {
            throw new InvalidOperationException("ShutdownService can be connected only to one window");
        }
        _hwnd = hwnd;

        // The hook receives the session-end messages; the block reason is only the text Windows
        // shows while this window holds shutdown back.
        var hwndSource = System.Windows.Interop.HwndSource.FromHwnd(_hwnd);
        hwndSource.AddHook(WndProc);

        _log.WriteDebug($"ShutdownService:Init, hwndSource, {_hwnd}");
        var success = ShutdownBlockReasonCreate(_hwnd, Resource.App_ShutdownBlocked);
        _log.WriteDebug($"ShutdownBlockReasonCreate({_hwnd}, {Resource.App_ShutdownBlocked}) returned {success}");
    }

    public void DeInit()
    {
        // Uses the window stored by Init, so it only takes effect after Init has run.
        var success = ShutdownBlockReasonDestroy(_hwnd);
        _log.WriteDebug($"ShutdownBlockReasonDestroy({_hwnd}, {Resource.App_ShutdownBlocked}) returned {success}");
    }

    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        switch (msg)
        {
            case WM_QUERYENDSESSION:
                // Marking both session messages handled keeps other hooks and the default window
                // procedure from answering them.
                handled = true;
                // Returning FALSE to WM_QUERYENDSESSION asks Windows to hold the session open;
                // TRUE allows it to end.
                return OnQueryEndSession(wParam, lParam)
                    ? (IntPtr)TRUE
                    : (IntPtr)FALSE;
            case WM_ENDSESSION:
                handled = true;
                OnEndSession(wParam, lParam);
                return IntPtr.Zero;
            default:
                handled = false;
                return IntPtr.Zero;
        }
    }

    /// <summary>
    /// Windows is about to close this apps session.
    /// </summary>
    private bool OnQueryEndSession(IntPtr wParam, IntPtr lParam)
    {
        _log.WriteDebug($"WM_QUERYENDSESSION received. wParam={wParam}, lParam=0x{lParam.ToInt64():X}");

        /*
         * If the lParam contains the ENDSESSION_CRITICAL flag the system is forcing the session
         * to end and the shutdown is allowed. Otherwise the shutdown is held back while the app
         * terminates itself.
         */
        bool result;
        // Only a critical end, where Windows will not wait for the app, is allowed at once; every
        // other case is refused so the app can shut itself down.
        if ((lParam.ToInt64() & ENDSESSION_CRITICAL) <= 0)
        {
            result = false;
            _log.WriteInfo("The Windows session is about to end. PRIVERIO will now shutdown");

            // Make the main window visible so the user can see any message boxes and can react to them.
            ShowParentWindow?.Invoke(this, EventArgs.Empty);
            // Terminate runs on a thread-pool thread so this message returns promptly; handlers
            // must marshal to the UI thread themselves.
            System.Threading.ThreadPool.QueueUserWorkItem(_ =>
            {
                Terminate?.Invoke(this, EventArgs.Empty);
            });
        }
        else
        {
            result = true;
            _log.WriteInfo("The Windows session is undergoing a critical shutdown. PRIVERIO will now shutdown");
        }

        _log.WriteInfo("Returning {0} from background window WM_QUERYENDSESSION handler", null, nameof(OnQueryEndSession),
            result ? "TRUE (allow shutdown)" : "FALSE (prevent shutdown)");
        return result;
    }

    private void OnEndSession(IntPtr wParam, IntPtr lParam)
    {
        // We don't know whether the system will restart or shut down.
        _log.WriteDebug($"WM_ENDSESSION received. wParam={wParam}, lParam=0x{lParam.ToInt64():X}");

        // but first, check if the system has actually decided to stop the process
        if (wParam != IntPtr.Zero)
        {
            _log.WriteDebug("The Windows session could end at any time after all apps have processed this message");
           Close?.Invoke(this, EventArgs.Empty);
        }
        else
        {
            _log.WriteDebug("Hiding the background window as the Windows session end has been cancelled");
            // Undoes the ShowParentWindow raised when the session end was first queried.
            HideParentWindow?.Invoke(this, EventArgs.Empty);
        }
    }
}
