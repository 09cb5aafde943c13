using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIO.Client.WPF.Services;

/// <summary>
/// Provides themed icon loading for the UI.
/// Uses lazy initialization and logger injection for safe startup ordering.
/// </summary>
public class IconService
{
    /// <summary>
    /// Lazy creates the single instance on first use and is thread-safe by default.
    /// </summary>
    private static readonly Lazy<IconService> instance = new(() => new IconService());
    private ILog _logService;

    public static IconService Instance => instance.Value;

    private IconService()
    {
    }

    /// <summary>
    /// Injects the log service once available (after DI graph creation).
    /// </summary>
    /// <param name="logService"></param>
    public void SetLogService(ILog logService)
    {
        // Until this is called, lookup failures are not logged at all.
        _logService = new LogWithContext(logService, new LogContext { Category = "UI" });
    }

    /// <summary>
    /// Gets a themed icon based on the current display mode.
    /// </summary>
    /// <param name="iconName"></param>
    /// <param name="displayMode"></param>
    /// <returns></returns>
    public Icon GetThemedIcon(string iconName, DisplayMode displayMode)
    {
        Assembly assembly = Assembly.GetExecutingAssembly();
        string theme = displayMode is DisplayMode.Dark ? "Dark" : "Light";

        // For example, icon "tray" in dark mode resolves to
        // "PRIVERIO.Client.WPF.Resources.Icons.Dark.tray_dark.ico"; the folder and suffix must both
        // match the theme.
        string resourceName = $"PRIVERIO.Client.WPF.Resources.Icons.{theme}.{iconName}_{theme.ToLower()}.ico";
        Stream resourceStream = assembly.GetManifestResourceStream(resourceName);

        if (resourceStream != null)
        {
            return new Icon(resourceStream);
        }

        _logService?.WriteError($"Can't find resource stream {resourceName}");
        // This path throws instead of returning, because an empty string is not a loadable icon
        // file.
        return new Icon(string.Empty);
    }

    /// <summary>
    /// Loads a BitmapFrame icon by name.
    /// </summary>
    /// <param name="iconName"></param>
    /// <returns></returns>
    public BitmapFrame GetBitmapFrame(string iconName)
    {
        // Unlike the themed lookup, no theme folder or suffix is added, so the name must include
        // any subfolder.
        Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PRIVERIO.Client.WPF.Resources.Icons." + iconName + ".ico");
        if (resourceStream != null)
        {
            return BitmapFrame.Create(resourceStream);
        }

        _logService?.WriteError("Can't find resource stream PRIVERIO.Client.WPF.Resources.Icons." + iconName + ".ico");
        // Callers must handle null when the resource is absent.
        return null;
    }
}
