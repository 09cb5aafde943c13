/*
 * Keeps one DriveCheckOutStore per CloudDriveContext in a concurrent dictionary and forwards
 * per-item check-out calls to the store of the given drive. AddDrive copies the four delegates and
 * subscribes the two events as they stand at that moment, so they must be set before a drive is
 * added to reach its store. It then starts the store's cleanup, which RemoveDrive stops before
 * removing the store. The co-authoring and check-out checks combine the drive's capabilities with
 * one shared collaboration policy, which they consult only when the FeatureCheckInCheckOutNewFlow
 * config flag is on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Events;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Common.Services;

public class CheckOutManager : ICheckOutManager
{
    private readonly ILogger _log;
    private readonly IConfigProvider _configProvider;
    /// <summary>
    /// Lookups depend on CloudDriveContext equality and hashing, since the context is the key.
    /// </summary>
    private readonly ConcurrentDictionary<CloudDriveContext, DriveCheckOutStore> _driveCheckOutStores;
    /// <summary>
    /// One policy shared by all drives. While it is null, every check below treats it as not
    /// blocking.
    /// </summary>
    private DriveCollaborationPolicy? _driveCollaborationPolicy;

    public event EventHandler<CheckedOutFileEventArgs>? OnCheckRemoteCheckOutStatus;
    public event EventHandler<CheckedOutFileEventArgs>? OnCheckInFile;

    /// <summary>
    /// These are copied into each store by AddDrive, so setting them later does not reach stores
    /// that already exist.
    /// </summary>
    public GetCheckedOutFilesDelegate? GetCheckedOutFilesDelegate { get; set; }
    public FileCheckedOutDelegate? FileCheckedOutDelegate { get; set; }
    public CanCheckInFileDelegate? CanCheckInFileDelegate { get; set; }
    public FileCheckedInDelegate? FileCheckedInDelegate { get; set; }

    public CheckOutManager(
        ILogger log,
        IConfigProvider configProvider)
    {
        _log = log;
        _configProvider = configProvider;
        _driveCheckOutStores = new ConcurrentDictionary<CloudDriveContext, DriveCheckOutStore>();
    }

    public void SetDriveCollaborationPolicy(DriveCollaborationPolicy driveCollaborationPolicy)
    {
        _driveCollaborationPolicy = driveCollaborationPolicy;
    }

    /// <summary>
    /// Throws for an unknown drive. The drive capability is checked before the policy, so a drive
    /// that forbids co-authoring is reported as such even when the policy also forbids it.
    /// </summary>
    public ICheckOutManager.CoAuthAllowedResponse IsCoAuthAllowedForCloudDrive(CloudDriveContext driveContext)
    {
        var driveCheckOutStore = _driveCheckOutStores.GetValueOrDefault(driveContext);
        if (driveCheckOutStore == null)
        {
            throw new ProviderException(ProviderError.Internal, "Could not find drive in check out store");
        }

        if (!driveCheckOutStore.GetDriveCapabilities().CoAuthAllowed)
        {
            return ICheckOutManager.CoAuthAllowedResponse.ForbiddenByDriveCapability;
        }

        if (_configProvider.GetConfig().FeatureCheckInCheckOutNewFlow)
        {
            // Stricter requirements: a loaded DriveCollaborationPolicy must not be blocking
            if (_driveCollaborationPolicy?.CoAuthEnabled == false)
            {
                return ICheckOutManager.CoAuthAllowedResponse.ForbiddenByDriveCollaborationPolicy;
            }
        }

        return ICheckOutManager.CoAuthAllowedResponse.Allowed;
    }

    /// <summary>
    /// With the flag off, or with an empty path, this returns true. Otherwise it returns false when
    /// the path maps to app type 0, or when a loaded policy does not list that app. A null policy
    /// makes the Contains test null, which is not false, so the path is allowed.
    /// </summary>
    public bool IsCoAuthAllowedForPath(CloudDriveContext driveContext, string path)
    {
        if (_configProvider.GetConfig().FeatureCheckInCheckOutNewFlow)
        {
            if (!string.IsNullOrEmpty(path))
            {
                var appType = CoAuthHelpers.GetCoAuthSupportedAppForPath(path);
                
                // The below checks are new feature so if the `app` is not supported
                // then we should return false.
                if (appType == 0 || _driveCollaborationPolicy?.CoAuthSupportedApps.Contains(appType) == false)
                {
                    return false;
                }
            }
        }

        return true;

    }

    /// <summary>
    /// Throws for an unknown drive. With the flag on, for example, Optional capability and no
    /// policy give Enabled and so false, while a policy of DeferredCheckout gives true.
    /// </summary>
    public bool IsCheckOutExpected(CloudDriveContext driveContext)
    {
        var driveCheckOutStore = _driveCheckOutStores.GetValueOrDefault(driveContext);
        if (driveCheckOutStore == null)
        {
            throw new ProviderException(ProviderError.Internal, "Could not find drive in check out store");
        }

        if (_configProvider.GetConfig().FeatureCheckInCheckOutNewFlow)
        {
            var driveCapability = driveCheckOutStore.GetDriveCapabilities().CheckOutCapability;
            var driveCollaborationPolicyCheckoutMode = _driveCollaborationPolicy?.CheckoutMode ?? CheckoutMode.Enabled;

            // Newer capability-driven behavior
            switch (driveCapability)
            {
                case CloudDriveCheckOutCapability.None:
                    return true;
                case CloudDriveCheckOutCapability.Prohibited:
                    return false;
                // Fall through to policy for CloudDriveCheckOutCapability.Optional cases
                default:
                    // Optional and any other capability value fall through to the policy check.
                    break;
            }

            // Policy is required to enable checkout (if policy fails to load, then treat it as enabled)
            if (driveCollaborationPolicyCheckoutMode == CheckoutMode.DeferredCheckout)
            {
                return true;
            }

            return false;
        }
        else
        {
            // Legacy capability behavior
            return driveCheckOutStore.GetDriveCapabilities().CheckOutCapability == CloudDriveCheckOutCapability.None;
        }
    }

    /// <summary>
    /// When the drive is already present, TryAdd fails. The new store is then discarded, with no
    /// events subscribed and no cleanup started.
    /// </summary>
    public void AddDrive(CloudDriveContext driveContext, CloudDriveCapabilities driveCapabilities)
    {
        _log.Debug(driveContext, "Adding drive {0}: CheckOutCapability = {1}; CoAuthAllowed = {2}",
            nameof(AddDrive), driveContext.RootUrl, driveCapabilities.CheckOutCapability.ToString(),
            driveCapabilities.CoAuthAllowed.ToString());


        var driveCheckOutStore = new DriveCheckOutStore(_log, _configProvider, driveContext, driveCapabilities);
        driveCheckOutStore.GetCheckedOutFilesDelegate = GetCheckedOutFilesDelegate;
        driveCheckOutStore.FileCheckedOutDelegate = FileCheckedOutDelegate;
        driveCheckOutStore.CanCheckInFileDelegate = CanCheckInFileDelegate;
        driveCheckOutStore.FileCheckedInDelegate = FileCheckedInDelegate;
        if (!_driveCheckOutStores.TryAdd(driveContext, driveCheckOutStore))
        {
            _log.Error(driveContext, "Could not add drive to check out store", nameof(AddDrive));
            return;
        }

        // Adding an event's current delegate copies its subscriber list at this moment, so
        // handlers added to the manager later are not seen by this store.
        driveCheckOutStore.OnCheckRemoteCheckOutStatus += OnCheckRemoteCheckOutStatus;
        driveCheckOutStore.OnCheckInFile += OnCheckInFile;
        driveCheckOutStore.StartCleanup();
    }

    public void RemoveDrive(CloudDriveContext driveContext)
    {
        var driveCheckOutStore = _driveCheckOutStores.GetValueOrDefault(driveContext);
        if (driveCheckOutStore == null)
        {
            _log.Error(driveContext, "Could not find drive in check out store", nameof(RemoveDrive));
            return;
        }

        // Cleanup is stopped before removal, so it is already stopped even if the removal below
        // fails.
        driveCheckOutStore.StopCleanup();

        if (!_driveCheckOutStores.TryRemove(driveContext, out _))
        {
            _log.Error(driveContext, "Could not remove drive from check out store", nameof(RemoveDrive));
        }
    }

    public bool TryAddItem(CloudDriveContext driveContext, string remoteId)
    {
        var driveCheckOutStore = _driveCheckOutStores.GetValueOrDefault(driveContext);
        if (driveCheckOutStore == null)
        {
            _log.Error(driveContext, "Could not find drive in check out store", nameof(TryAddItem));
            return false;
        }

        // Returns false for an unknown drive. Otherwise the store's result is returned.
        return driveCheckOutStore.TryAddItem(remoteId);
    }

    public bool TryCheckInItem(CloudDriveContext driveContext, string remoteId)
    {
        var driveCheckOutStore = _driveCheckOutStores.GetValueOrDefault(driveContext);
        if (driveCheckOutStore == null)
        {
            _log.Error(driveContext, "Could not find drive in check out store", nameof(TryCheckInItem));
            return false;
        }

        return driveCheckOutStore.TryCheckInItem(remoteId);
    }

    public bool IsItemCheckedOut(CloudDriveContext driveContext, string remoteId)
    {
        var driveCheckOutStore = _driveCheckOutStores.GetValueOrDefault(driveContext);
        if (driveCheckOutStore == null)
        {
            _log.Error(driveContext, "Could not find drive in check out store", nameof(IsItemCheckedOut));
            return false;
        }

        // An unknown drive reports the item as not checked out.
        return driveCheckOutStore.IsItemCheckedOut(remoteId);
    }

    public void ProlongCheckout(CloudDriveContext driveContext, string remoteId)
    {
        var driveCheckOutStore = _driveCheckOutStores.GetValueOrDefault(driveContext);
        if (driveCheckOutStore == null)
        {
            _log.Error(driveContext, "Could not find drive in check out store", nameof(ProlongCheckout));
            return;
        }

        driveCheckOutStore.ProlongCheckout(remoteId);
    }

    public void ResetCheckout(CloudDriveContext driveContext, string remoteId)
    {
        var driveCheckOutStore = _driveCheckOutStores.GetValueOrDefault(driveContext);
        if (driveCheckOutStore == null)
        {
            _log.Error(driveContext, "Could not find drive in check out store", nameof(ResetCheckout));
            return;
        }

        // Removes the item from the store rather than checking it in. The result is ignored.
        driveCheckOutStore.TryRemoveItem(remoteId);
    }
}
