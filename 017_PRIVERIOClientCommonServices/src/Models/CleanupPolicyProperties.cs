/*
 * Cleanup limits for the file cache and database nodes; the byte quota is a long so it can exceed
 * int.MaxValue (about 2 GB).
 */
namespace PRIVERIO.Client.CommonServices.Models;

public class CleanupPolicyProperties
{
    public long FileCacheQuotaBytes { get; set; }
    public int FileCacheMaxLifetimeSeconds { get; set; }
    public int FileCacheMinLifetimeSeconds { get; set; }
    public bool DatabaseDefragOnStartup { get; set; }
    public int DatabaseMaxNodesPerEndpoint { get; set; }
    public int DatabaseNodesMaxLifetimeSeconds { get; set; }
    public int DatabaseNodesMinLifetimeSeconds { get; set; }
}
