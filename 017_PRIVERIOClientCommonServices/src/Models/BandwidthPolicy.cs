/*
 * Builds the client's bandwidth policy model from a PriverioPolicy, copying the identity fields
 * and the four concurrency and speed limits.
 */
using BriteNex.Client.Models;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class BandwidthPolicy
{
    public Guid Id { get; set; } = Guid.Empty;
    public string Name { get; set; } = string.Empty;
    public bool IsDefault { get; set; }
    public PriverioPolicyType Type { get; set; } = PriverioPolicyType.Bandwidth;
    public PolicyData<BandwidthPolicyProperties> PolicyData { get; set; } = new PolicyData<BandwidthPolicyProperties>();

    public BandwidthPolicy() { }

    /// <summary>
    /// Accepts null: a null policy gives Guid.Empty, an empty name, zero limits and Type Undefined,
    /// because Marshal maps null to Undefined and overrides the Bandwidth default.
    /// </summary>
    public BandwidthPolicy(PriverioPolicy policy)
    {
        Id = policy?.Id ?? Guid.Empty;
        Name = policy?.Name ?? string.Empty;
        IsDefault = policy?.IsDefault ?? false;
        Type = BifrostMarshalling.Marshal(policy?.Type);
        PolicyData.ModelType = policy?.PolicyData.ModelType.ToString() ?? string.Empty;
        // Each limit falls back to 0 when the policy or its converted data is null.
        var bandwidth = policy?.PolicyData.Data.As<PriverioBandwidthPolicy>();
        PolicyData.Data.MaximumConcurrentUploads = bandwidth?.MaximumConcurrentUploads ?? 0;
        PolicyData.Data.MaximumConcurrentDownloads = bandwidth?.MaximumConcurrentDownloads ?? 0;
        PolicyData.Data.MaximumUploadSpeed = bandwidth?.MaximumUploadSpeed ?? 0;
        PolicyData.Data.MaximumDownloadSpeed = bandwidth?.MaximumDownloadSpeed ?? 0;
    }
}
