/*
 * Wraps the outcome of reading and validating the updater policy. Only Ok carries a policy and
 * makes Success true. NotConfigured and Fail both return a null policy but set different statuses,
 * so callers can branch on Status to handle each case separately.
 */
namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// Result wrapper for reading and validating updater policy.
/// </summary>
public sealed record PolicyReadResult(
    PolicyReadStatus Status,
    UpdaterPolicyDefinition? Policy,
    string Code,
    string Reason)
{
    public bool Success => Status == PolicyReadStatus.Success;

    public static PolicyReadResult Ok(UpdaterPolicyDefinition policy) =>
        new(PolicyReadStatus.Success, policy, "ok", "OK");

    public static PolicyReadResult NotConfigured(string code, string reason) =>
        new(PolicyReadStatus.NotConfigured, null, code, reason);

    public static PolicyReadResult Fail(string code, string reason) =>
        new(PolicyReadStatus.Failure, null, code, reason);
}
