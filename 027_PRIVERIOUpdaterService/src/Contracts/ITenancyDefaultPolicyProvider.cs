/*
 * Contract that asynchronously reads the tenancy default policy for a license key, can be
 * cancelled, and returns a read result.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface ITenancyDefaultPolicyProvider
{
    Task<PolicyReadResult> GetTenancyDefaultPolicyAsync(
        string licenseKey,
        CancellationToken cancellationToken);
}
