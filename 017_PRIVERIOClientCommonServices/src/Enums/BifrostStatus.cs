/*
 * Outcome codes for Bifrost operations such as licence validation. Members take implicit values
 * counting up from 0, so Success is the default value. Inserting a member shifts the numeric value
 * of every later one.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum BifrostStatus
    {
        Success,
        UnknownError,
        NoResponse,
        MalformedResponse,
        LicenceUserCountExceeded,
        LicenceExpired,
        TokenIssue,
        LicenceIssue,
        NotFound,
        ConfigurationIssue,
        BadRequest,
        WrongTenancy,
        InternalServerError,
        UnAuthenticated,
        Forbidden,
        Unauthorized,

        // FeatureToggle related
        FeatureDisabled,

        // No licence key is stored
        MissingLicense,
        EventNotFound,
        EventEnded,
        Spawned,
        // 412 Precondition Failed response
        PreconditionFailed
    }
}
