/*
 * Declares try-style resolution of a download URI or version URL, from a raw URL or a channel
 * source. Each method returns false and fills a reason when it fails.
 */
using System;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IDownloadSourceResolver
{
    bool TryResolve(string downloadUrl, out Uri downloadUri, out string reason);

    bool TryResolve(ChannelUpdateSource source, out Uri downloadUri, out string reason);

    bool TryResolveVersionUrl(ChannelUpdateSource source, out string versionUrl, out string reason);
}
