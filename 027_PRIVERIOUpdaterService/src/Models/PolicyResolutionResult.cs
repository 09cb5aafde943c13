namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// Result wrapper for resolving an effective updater policy.
/// </summary>
public sealed record PolicyResolutionResult(
    bool Success,
    EffectiveUpdaterPolicy? Policy,
    string Code,
    string Reason)
{
    /// <summary>
    /// Success true pairs with a non-null Policy; Fail always carries null.
    /// </summary>
    public static PolicyResolutionResult Ok(EffectiveUpdaterPolicy policy) =>
        new(true, policy, "ok", "OK");

    public static PolicyResolutionResult Fail(string code, string reason) =>
        new(false, null, code, reason);
}
