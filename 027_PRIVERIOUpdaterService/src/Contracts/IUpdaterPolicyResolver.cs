/*
 * Contract that resolves updater policy asynchronously and takes only a cancellation token.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IUpdaterPolicyResolver
{
    Task<PolicyResolutionResult> ResolveAsync(
        CancellationToken cancellationToken);
}
