/*
 * Reads the offline update source for the selected channel from the machine registry.
 * GetSelectedSource opens the updater root key and requires offline mode to be on and
 * SelectedChannel to be valid. It then opens Channels\<channel> under the root and returns that
 * key's version URL, MSI URL and optional SHA-256. Each missing piece ends in a failed result that
 * names it, and opened keys are disposed on every return path.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class OfflineChannelRegistryProvider : IOfflineChannelRegistryProvider
{
    private readonly IRegistryHiveReader _registryHiveReader;
    private readonly string _updaterRegistryRootPath;

    public OfflineChannelRegistryProvider(IRegistryHiveReader registryHiveReader, UpdaterOptions options)
    {
        _registryHiveReader = registryHiveReader;
        _updaterRegistryRootPath = options.UpdaterRegistryRootPath;
    }

    public OfflineChannelSourceResult GetSelectedSource()
    {
        using var updaterRoot = _registryHiveReader.OpenLocalMachineSubKey(_updaterRegistryRootPath);
        if (updaterRoot is null)
        {
            return OfflineChannelSourceResult.Fail($"Updater registry key '{_updaterRegistryRootPath}' is missing.");
        }

        var offlineModeEnabled = ReadOfflineModeEnabled(updaterRoot);
        if (!offlineModeEnabled)
        {
            return OfflineChannelSourceResult.Fail("OfflineModeEnabled is false.");
        }

        // A value of any non-string registry type reads as null here and is reported as missing.
        var selectedChannelRaw = updaterRoot.GetValue("SelectedChannel") as string;
        if (string.IsNullOrWhiteSpace(selectedChannelRaw))
        {
            return OfflineChannelSourceResult.Fail("SelectedChannel is missing.");
        }

        // Parsing ignores case, and the subkey name below is built from the parsed enum, so values
        // that differ only in case open the same channel key.
        if (!Enum.TryParse<UpdateChannel>(selectedChannelRaw, ignoreCase: true, out var selectedChannel))
        {
            return OfflineChannelSourceResult.Fail($"SelectedChannel '{selectedChannelRaw}' is invalid.");
        }

        using var channelRoot = updaterRoot.OpenSubKey($"Channels\\{selectedChannel}");
        if (channelRoot is null)
        {
            return OfflineChannelSourceResult.Fail($"Channel key 'Channels\\{selectedChannel}' is missing.");
        }

        var versionUrl = channelRoot.GetValue("VersionUrl") as string;
        var msiUrl = channelRoot.GetValue("MsiUrl") as string;
        var msiSha256 = channelRoot.GetValue("MsiSha256") as string;

        if (string.IsNullOrWhiteSpace(versionUrl))
        {
            return OfflineChannelSourceResult.Fail($"VersionUrl missing for channel '{selectedChannel}'.");
        }

        if (string.IsNullOrWhiteSpace(msiUrl))
        {
            return OfflineChannelSourceResult.Fail($"MsiUrl missing for channel '{selectedChannel}'.");
        }

        // URLs are trimmed, and a blank hash becomes null, so the hash is optional while both URLs
        // are required.
        var source = new ChannelUpdateSource(
            selectedChannel,
            versionUrl.Trim(),
            msiUrl.Trim(),
            string.IsNullOrWhiteSpace(msiSha256) ? null : msiSha256.Trim());

        return OfflineChannelSourceResult.Ok(source);
    }

    private static bool ReadOfflineModeEnabled(IRegistryKeyHandle updaterRoot)
    {
        var value = updaterRoot.GetValue("OfflineModeEnabled");
        if (value is null)
        {
            return false;
        }

        // DWORD and QWORD values mean enabled when non-zero. Strings mean enabled for "true" in
        // any case or a non-zero integer, so "True" and "1" enable offline mode, while "0", "no"
        // and any other value type disable it.
        return value switch
        {
            int typed => typed != 0,
            long typed => typed != 0,
            string typed => bool.TryParse(typed, out var parsed) && parsed || int.TryParse(typed, out var parsedInt) && parsedInt != 0,
            _ => false
        };
    }
}
