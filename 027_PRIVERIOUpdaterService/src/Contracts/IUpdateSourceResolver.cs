/*
 * Contract that asynchronously resolves the update source, can be cancelled, and returns a
 * resolution result.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IUpdateSourceResolver
{
    Task<UpdateSourceResolutionResult> ResolveAsync(CancellationToken cancellationToken);
}
