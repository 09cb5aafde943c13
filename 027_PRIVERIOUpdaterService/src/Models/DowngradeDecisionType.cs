namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// Represents the deterministic downgrade decision outcome.
/// </summary>
public enum DowngradeDecisionType
{
    /// <summary>
    /// NoInstallRequired: installed version already matches; DowngradeRequired means uninstall
    /// before install.
    /// </summary>
    NoInstallRequired,
    StandardInstall,
    DowngradeRequired
}
