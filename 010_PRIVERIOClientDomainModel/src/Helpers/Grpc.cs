/*
 * Converts the status part of a report message into plain client structs: GrpcStatus takes a
 * ReportStatus, copies its flags, and flattens the drives and endpoints of every provider into
 * dictionaries keyed by id, wrapping each entry in GrpcProviderStatus, GrpcDriveStatus or
 * GrpcEndpointStatus. Wire enums are translated with explicit switches, and any value not listed
 * falls back to an Unavailable or Undefined client value instead of failing.
 */
using Lanlalor.Priverio.Ui;

using PRIVERIO.Client.Common.Enums;

using ReportStatus = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus;

using ReportError = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportError;
using ReportActivity = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportActivity;
using ReportSyncError = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncError;
using ReportSyncConflict = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict;

namespace PRIVERIO.Client.DomainModel.Helpers;

public struct GrpcDriveStatus
{
    public MountState Mounted { get; private set; }

    public GrpcDriveStatus(ReportStatus.Types.DriveStatus status)
    {
        switch (status.Mounted)
        {
            case ReportStatus.Types.MountState.Mounted:
                Mounted = MountState.Mounted;
              break;
            case ReportStatus.Types.MountState.Lazy:
                Mounted = MountState.Lazy;
              break;
            case ReportStatus.Types.MountState.Unmounted:
                Mounted = MountState.Unmounted;
              break;
            // Any wire mount state not matched above reads as Unavailable rather than throwing.
            default:
                Mounted = MountState.Unavailable;
              break;
        }
    }
}

public struct GrpcEndpointStatus
{
    public string Id { get; private set; }
    public PriverioDriveType DriveType { get; private set;}
    public string CloudResourceId { get; private set; }
    public SubscriptionCapability SubscriptionCapability { get; private set; }
    public bool IsActive { get; private set; }

    public GrpcEndpointStatus(ReportStatus.Types.EndPointStatus status)
    {
        Id = status.EndpointId;
        // This table alone decides the client drive type, whatever the names on either side
        // suggest; for example a wire value of Lan yields DirectSharedOneDrive, and any unlisted
        // value yields Undefined.
        DriveType = status.DriveType switch {
            MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.Accelerated => PriverioDriveType.DynamicMicrosoftTeams,
            MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.AcceleratedOptimized => PriverioDriveType.DynamicSharePointSites,
            MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.Custom => PriverioDriveType.DirectSharePointSite,
            MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.GfBox => PriverioDriveType.DynamicCustom,
            MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.GfScp => PriverioDriveType.DirectOneDrive,
            MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.PersonalSyncProvider => PriverioDriveType.DirectSharePointDocumentLibrary,
            MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.Lan => PriverioDriveType.DirectSharedOneDrive,
            MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.GfOBox50 => PriverioDriveType.DynamicOneDriveShortcuts,
            _ => PriverioDriveType.Undefined,
        };

        CloudResourceId = status.CloudResourceId;

        // Capability values not listed become Undefined.
        SubscriptionCapability = status.SubscriptionCapability switch
        {
            ReportStatus.Types.SubscriptionCapability.Unsupported => SubscriptionCapability.Unsupported,
            ReportStatus.Types.SubscriptionCapability.Passive => SubscriptionCapability.Passive,
            ReportStatus.Types.SubscriptionCapability.Active => SubscriptionCapability.Active,
            _ => SubscriptionCapability.Undefined,
        };

        IsActive = status.IsActive;
    }
}

public struct GrpcProviderStatus
{
    public bool IsSignedIn { get; private set; }
    public bool IsConnected { get; private set;}

    public GrpcProviderStatus(ReportStatus.Types.ProviderStatus status)
    {
        IsSignedIn = status.IsSignedIn;
        IsConnected = status.IsConnected;
    }
}

public struct GrpcStatus
{
    /// <summary>
    /// The readonly getters let these properties be read on a readonly instance without the
    /// compiler making a defensive copy of the struct.
    /// </summary>
    public bool ShutdownCompleted { readonly get; private set; }
    public bool IsPaused { readonly get; private set; }
    public bool IsSyncing { readonly get; private set; }
    public bool DatabaseReady { readonly get; private set; }

    /// <summary>
    /// Public mutable fields: because the struct is copied by value, every copy still shares these
    /// same dictionary instances.
    /// </summary>
    public Dictionary<string, GrpcProviderStatus> ProviderStatuses;
    public Dictionary<string, GrpcDriveStatus> DriveStatuses;
    public Dictionary<string, GrpcEndpointStatus> EndpointStatuses;

    public GrpcStatus (ReportStatus status)
    {
        ShutdownCompleted = status.ShutdownCompleted;
        IsPaused = status.IsPaused;
        IsSyncing = status.IsSyncing;
        DatabaseReady = status.DatabaseReady;
        // ToDictionary throws if two providers report the same Id.
        ProviderStatuses = status.Providers.ToDictionary(x => x.Id, x => new GrpcProviderStatus(x));
        // Drives from all providers go into one dictionary, so a drive Id repeated under two
        // providers throws here; providers A and B each holding drive "d1" make the whole
        // conversion fail.
        DriveStatuses = status.Providers.SelectMany(x => x.Drives).ToDictionary(x => x.Id, x => new GrpcDriveStatus(x));
        // Endpoints are keyed by EndpointId across all providers, under the same duplicate rule.
        EndpointStatuses = status.Providers.SelectMany(x => x.Endpoints).ToDictionary(x => x.EndpointId, x => new GrpcEndpointStatus(x));
    }
}
