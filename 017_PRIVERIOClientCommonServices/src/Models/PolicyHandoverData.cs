namespace PRIVERIO.Client.CommonServices.Models;

/// <summary>
/// Ids of the policies handed over through the registry (values of the same names), which
/// replace the mapping groups' own policies.
/// </summary>
public class PolicyHandoverData
{
    public Guid? FolderRedirectionPolicyId { get; set; }
    public Guid? DriveCollaborationPolicyId { get; set; }
    public Guid? BandwidthPolicyId { get; set; }
    public Guid? CleanupPolicyId { get; set; }
}
