/*
 * Builds the client's cleanup policy model from a PriverioPolicy, copying the identity fields and
 * the file cache and database retention limits.
 */
using BriteNex.Client.Models;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class CleanupPolicy
{
    public Guid Id { get; set; } = Guid.Empty;
    public string Name { get; set; } = string.Empty;
    public bool IsDefault { get; set; }
    public PriverioPolicyType Type { get; set; } = PriverioPolicyType.Cleanup;
    public PolicyData<CleanupPolicyProperties> PolicyData { get; set; } = new PolicyData<CleanupPolicyProperties>();

    public CleanupPolicy() { }

    /// <summary>
    /// Accepts null like the other policy wrappers: a null policy yields Guid.Empty, an empty name,
    /// Type Undefined and all limits zero or false.
    /// </summary>
    public CleanupPolicy(PriverioPolicy policy)
    {
        Id = policy?.Id ?? Guid.Empty;
        Name = policy?.Name ?? string.Empty;
        IsDefault = policy?.IsDefault ?? false;
        Type = BifrostMarshalling.Marshal(policy?.Type);
        PolicyData.ModelType = policy?.PolicyData.ModelType.ToString() ?? string.Empty;
        // Each limit falls back to 0, or to false for the defrag flag, when the policy or its
        // converted data is null; minimum and maximum lifetimes are copied without checking their
        // order.
        var cleanup = policy?.PolicyData.Data.As<PriverioCleanupPolicy>();
        PolicyData.Data.FileCacheQuotaBytes = cleanup?.FileCacheQuotaBytes ?? 0;
        PolicyData.Data.FileCacheMaxLifetimeSeconds = cleanup?.FileCacheMaxLifetimeSeconds ?? 0;
        PolicyData.Data.FileCacheMinLifetimeSeconds = cleanup?.FileCacheMinLifetimeSeconds ?? 0;
        PolicyData.Data.DatabaseDefragOnStartup = cleanup?.DatabaseDefragOnStartup ?? false;
        PolicyData.Data.DatabaseMaxNodesPerEndpoint = cleanup?.DatabaseMaxNodesPerEndpoint ?? 0;
        PolicyData.Data.DatabaseNodesMaxLifetimeSeconds = cleanup?.DatabaseNodesMaxLifetimeSeconds ?? 0;
        PolicyData.Data.DatabaseNodesMinLifetimeSeconds = cleanup?.DatabaseNodesMinLifetimeSeconds ?? 0;
    }
}
