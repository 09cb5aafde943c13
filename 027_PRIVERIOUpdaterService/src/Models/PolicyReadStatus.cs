namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// Represents the outcome of reading flattened tenancy defaults from the central API.
/// </summary>
public enum PolicyReadStatus
{
    /// <summary>
    /// NotConfigured means no tenancy default exists, unlike Failure, which is a read error.
    /// </summary>
    Success,
    NotConfigured,
    Failure
}
