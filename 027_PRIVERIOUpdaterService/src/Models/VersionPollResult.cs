/*
 * Holds the outcome of a version poll: Ok sets Message to "OK", and Fail stores the reason in
 * Message.
 */
using System;

namespace PRIVERIO.Updater.Service.Models;

public sealed record VersionPollResult(bool Success, System.Version Version, string RawValue, string Message)
{
    public static VersionPollResult Ok(System.Version version, string rawValue)
    {
        return new VersionPollResult(true, version, rawValue, "OK");
    }

    /// <summary>
    /// A failed poll has a null Version, so read Success first.
    /// </summary>
    public static VersionPollResult Fail(string reason, string rawValue = "")
    {
        return new VersionPollResult(false, null, rawValue, reason);
    }
}
