/*
 * Builds the client's collaboration policy model from a PriverioPolicy, converting the
 * co-authoring status, checkout type and supported app flags through BifrostMarshalling.
 */
using BriteNex.Client.Models;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class DriveCollaborationPolicy
{
    public Guid Id { get; set; } = Guid.Empty;
    public string Name { get; set; } = string.Empty;
    public bool IsDefault { get; set; }
    public PriverioPolicyType Type { get; set; } = PriverioPolicyType.DriveCollaboration;
    public PolicyData<DriveCollaborationPolicyProperties> PolicyData { get; set; } = new PolicyData<DriveCollaborationPolicyProperties>();

    public DriveCollaborationPolicy() { }
    /// <summary>
    /// A null policy or payload gives CoAuthStatus Undefined rather than the property default
    /// Disabled, CheckoutType Undefined and no app types.
    /// </summary>
    public DriveCollaborationPolicy(PriverioPolicy policy)
    {
        Id = policy?.Id ?? Guid.Empty;
        Name = policy?.Name ?? string.Empty;
        IsDefault = policy?.IsDefault ?? false;
        Type = BifrostMarshalling.Marshal(policy?.Type);
        PolicyData.ModelType = policy?.PolicyData.ModelType.ToString() ?? string.Empty;
        var policydata = policy?.PolicyData.Data.As<PriverioDriveCollaborationPolicy>();
        PolicyData.Data.CoAuthStatus = BifrostMarshalling.Marshal(policydata?.CoAuthStatus);
        PolicyData.Data.CheckoutType = BifrostMarshalling.Marshal(policydata?.CheckoutType);
        // App types are a flag set; only the Excel, PowerPoint and Word bits carry over.
        PolicyData.Data.CoAuthSupportedAppTypes = BifrostMarshalling.Marshal(policydata?.CoAuthSupportedAppTypes);
    }
}
