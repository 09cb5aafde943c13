/*
 * Reads the Windows and app theme modes from the registry helper once at construction and serves
 * them from fields. DetectTheme reads and logs both again, and is the only way to refresh them
 * after a theme change.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIO.Client.CommonServices.Implementations;

public class DisplayModeService : IDisplayModeService
{
    private DisplayMode _windowsTheme;
    private DisplayMode _appTheme;

    private ILog _logService;
    private IRegistryUiHelper _registryUiHelper;

    public DisplayModeService(ILog log, IRegistryUiHelper registryUiHelper)
    {
        _logService = new LogWithContext(log, new LogContext() { Category = "Utils" });
        _registryUiHelper = registryUiHelper;
        // Store themes at the point of instantiation
        DetectTheme();
    }

    /// <summary>
    /// Returns the value cached at the last DetectTheme call, not the live registry setting.
    /// </summary>
    public DisplayMode WindowsTheme => _windowsTheme;

    public DisplayMode AppTheme => _appTheme;

    public void DetectTheme()
    {
        _windowsTheme = _registryUiHelper.GetWindowsTheme();
        _appTheme = _registryUiHelper.GetAppsTheme();

        _logService.WriteDebug($"Detected windows theme as {_windowsTheme}");
        _logService.WriteDebug($"Detected app theme as {_appTheme}");
    }
}
