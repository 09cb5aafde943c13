/*
 * Declares asynchronous polling of a version URL, which returns a VersionPollResult carrying the
 * parsed version.
 */
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IChannelVersionPoller
{
    Task<VersionPollResult> PollAsync(string versionUrl, CancellationToken cancellationToken);
}
