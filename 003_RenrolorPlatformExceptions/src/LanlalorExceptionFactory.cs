/*
 * Turns a failed HTTP outcome into a typed exception hierarchy. CreateFromResponse splits by
 * status range, then client codes go through a per-status switch. For 400 and 422 there is a
 * second switch on the body's ErrorCode, and 400 codes for licence, configuration, MSAL and
 * password errors go one level deeper on the ErrorReason string. Each level falls back to the most
 * specific base type it has reached, so an unknown code or reason still yields a usable exception.
 * Network failures skip status handling and are wrapped by CreateFromNetworkError.
 */
using System.Net;
using Renrolor.Platform.Exceptions.Client;
using Renrolor.Platform.Exceptions.Client.BadRequest;
using Renrolor.Platform.Exceptions.Client.BadRequest.Configuration;
using Renrolor.Platform.Exceptions.Client.BadRequest.License;
using Renrolor.Platform.Exceptions.Client.BadRequest.Msal;
using Renrolor.Platform.Exceptions.Client.BadRequest.Password;
using Renrolor.Platform.Exceptions.Client.UnprocessableContent;
using Renrolor.Platform.Exceptions.Models;
using Renrolor.Platform.Exceptions.Server;

namespace Renrolor.Platform.Exceptions;

public static class LanlalorExceptionFactory
{
    /// <summary>
    /// Only casts the enum to int, so an undefined HttpStatusCode value still routes by its number.
    /// </summary>
    public static LanlalorException CreateFromResponse(HttpStatusCode statusCode, ProblemDetails? problemDetails = null, TimeSpan? retryAfter = null) => 
        CreateFromResponse((int)statusCode, problemDetails, retryAfter);
    
    public static LanlalorException CreateFromResponse(int statusCode, ProblemDetails? problemDetails = null, TimeSpan? retryAfter = null)
    {
        // Statuses outside 400–599, including 1xx, 2xx and 3xx, become a plain LanlalorException that
        // still keeps the code.
        return statusCode switch
        {
            >= 400 and < 500 => CreateClientException(statusCode, problemDetails, retryAfter),
            >= 500 and < 600 => CreateServerException(statusCode, problemDetails),
            _ => new LanlalorException(problemDetails, statusCode)
        };
    }
    
    /// <summary>
    /// Wraps the caught exception as given; the result has no status code or error body.
    /// </summary>
    public static LanlalorNetworkException CreateFromNetworkError(Exception innerException) => 
        new(innerException);

    private static LanlalorClientException CreateClientException(int statusCode, ProblemDetails? problemDetails, TimeSpan? retryAfter)
    {
        // Codes 401, 403, 409 and 429 are built without the error body, so their message is the
        // generic default whatever the server sent. Any unlisted 4xx, such as 418, becomes a plain
        // LanlalorClientException keeping its code.
        return statusCode switch
        {
            400 => CreateBadRequestException(problemDetails),
            401 => new LanlalorUnauthorizedException(),
            403 => new LanlalorForbiddenException(),
            404 => new LanlalorNotFoundException(problemDetails),
            408 => new LanlalorRequestTimeoutException(problemDetails),
            409 => new LanlalorConflictException(),
            422 => CreateUnprocessableContentException(problemDetails), // Default 422, overriden down chain
            429 => retryAfter is not null 
                ? new LanlalorTooManyRequestsException(retryAfter.Value) 
                : new LanlalorTooManyRequestsException(),
            _ => new LanlalorClientException(problemDetails, statusCode)
        };
    }

    /// <summary>
    /// 500 keeps the error body, while 502 to 504 are built without it, so their message is the
    /// generic default.
    /// </summary>
    private static LanlalorServerException CreateServerException(int statusCode, ProblemDetails? problemDetails)
    {
        // 502, 503 and 504 share one type but keep their own status. Any other 5xx falls back to
        // LanlalorServerException with its code.
        return statusCode switch
        {
            500 => new LanlalorInternalServerErrorException(problemDetails),
            502 or 503 or 504 => new LanlalorServiceUnavailableException(statusCode),
            _ => new LanlalorServerException(problemDetails, statusCode)
        };
    }

    /// <summary>
    /// Every arm must yield a LanlalorBadRequestException subtype, as the return type requires, or
    /// this will not compile.
    /// </summary>
    private static LanlalorBadRequestException CreateBadRequestException(ProblemDetails? problemDetails)
    {
        if (problemDetails?.ErrorCode is null)
        {
            return new LanlalorBadRequestException(problemDetails);
        }

        // The check above guarantees problemDetails is non-null here. Example: ErrorCode 1291 with
        // ErrorReason "License_Expired" passes through CreateInvalidLicenseException to
        // LanlalorLicenseExpiredException. ErrorCode 1291 with an unknown reason stops at
        // LanlalorInvalidLicenseException.
        return problemDetails.ErrorCode switch        
        {
            1001 => new LanlalorFeatureDisabledException(problemDetails),
            1291 => CreateInvalidLicenseException(problemDetails),
            1292 => CreateInvalidConfigurationException(problemDetails),
            1100 => CreateMsalAuthenticationException(problemDetails),
            1600 => CreatePasswordValidationException(problemDetails),
            _ => new LanlalorBadRequestException(problemDetails)
        };
    }
    
    private static LanlalorInvalidLicenseException CreateInvalidLicenseException(ProblemDetails? problemDetails)
    {
        // The ErrorReason match is exact and case-sensitive; a null body or reason falls to the
        // general invalid-licence type.
        return problemDetails?.ErrorReason switch
        {
            "License_Expired" => new LanlalorLicenseExpiredException(problemDetails),
            "User_Count_Exceeded" => new LanlalorUserCountExceededException(problemDetails),
            "Tenancy_Mismatch" => new LanlalorTenancyMismatchException(problemDetails),
            "Malformed_License" => new LanlalorMalformedLicenceException(problemDetails),
            "License_Disabled" => new LanlalorLicenceDisabledException(problemDetails),
            "License_Not_Found" => new LanlalorLicenseNotFoundException(problemDetails),
            "Tenancy_License_Mismatch" => new LanlalorTenancyLicenseMismatchException(problemDetails),
            _ => new LanlalorInvalidLicenseException(problemDetails)
        };
    }
    
    private static LanlalorInvalidConfigurationException CreateInvalidConfigurationException(ProblemDetails? problemDetails)
    {
        // Any unlisted or missing ErrorReason yields the general invalid-configuration type.
        return problemDetails?.ErrorReason switch
        {
            "Missing_UI_Policy" => new LanlalorNoUiPolicyException(problemDetails),
            "Missing_Logging_Policy" => new LanlalorNoLoggingPolicyException(problemDetails),
            "Multiple_UI_Policies" => new LanlalorMultipleUiPoliciesException(problemDetails),
            "Multiple_Logging_Policies" => new LanlalorMultipleLoggingPoliciesException(problemDetails),
            "Malformed_Startup_Policy" => new LanlalorMalformedStartupPolicyException(problemDetails),
            "Priverio_Not_Configured" => new LanlalorPriverioNotConfiguredException(problemDetails),
            "Assignment_Status_Not_Found" => new LanlalorAssignmentStatusNotFoundException(problemDetails),
            "Multiple_Azure_Tenants_Found" => new LanlalorMultipleAzureAdTenantsException(problemDetails),
            "Organization_Not_Found" => new LanlalorOrganizationNotFoundException(problemDetails),
            _ => new LanlalorInvalidConfigurationException(problemDetails)
        };
    }

    private static LanlalorMsalAuthenticationException CreateMsalAuthenticationException(ProblemDetails? problemDetails)
    {
        // Only the two listed reasons get token-specific types; anything else, null included,
        // stays a generic MSAL error.
        return problemDetails?.ErrorReason switch
        {
            "MSAL_Token_Invalid" => new LanlalorTokenInvalidException(problemDetails),
            "MSAL_Token_Expired" => new LanlalorTokenExpiredException(problemDetails),
            _ => new LanlalorMsalAuthenticationException(problemDetails)
        };
    }

    private static LanlalorPasswordValidationException CreatePasswordValidationException(ProblemDetails? problemDetails)
    {
        // Username and password failures are told apart only by ErrorReason; other reasons give
        // the general type.
        return problemDetails?.ErrorReason switch
        {
            "Username_Invalid" => new LanlalorUsernameInvalidException(problemDetails),
            "Password_Invalid" => new LanlalorPasswordInvalidException(problemDetails),
            _ => new LanlalorPasswordValidationException(problemDetails)
        };
    }
    
    /// <summary>
    /// Keyed on ErrorCode alone, with no ErrorReason level; subtypes read extra fields from
    /// extensions themselves.
    /// </summary>
    private static LanlalorUnprocessableContentException CreateUnprocessableContentException(ProblemDetails? problemDetails)
    {
        if (problemDetails?.ErrorCode is null)
        {
            return new LanlalorUnprocessableContentException(problemDetails);
        }

        return problemDetails.ErrorCode switch
        {
            1602 => new LanlalorUserNotActiveException(problemDetails),
            1603 => new LanlalorUserLockedException(problemDetails),
            1604 => new LanlalorBadPasswordException(problemDetails),
            1605 => new LanlalorPasswordNotCompliantException(problemDetails),
            1607 => new LanlalorUserNotAuthorisedException(problemDetails),
            _ => new LanlalorUnprocessableContentException(problemDetails)
        };
    }
}
