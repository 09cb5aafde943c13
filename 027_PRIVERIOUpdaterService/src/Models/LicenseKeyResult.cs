/*
 * Result of obtaining a license key: success carries the key, and failure carries a code and
 * reason instead.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record LicenseKeyResult(
    bool Success,
    string? LicenseKey,
    string Code,
    string Reason)
{
    public static LicenseKeyResult Ok(string licenseKey)
        => new(true, licenseKey, "ok", "OK");

    /// <summary>
    /// Failures always carry a null key alongside the given code and reason.
    /// </summary>
    public static LicenseKeyResult Fail(string code, string reason)
        => new(false, null, code, reason);
}
