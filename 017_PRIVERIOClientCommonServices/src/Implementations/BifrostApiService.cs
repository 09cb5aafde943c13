/*
 * Turns calls on an injected or default API client into BifrostResult values or plain
 * BifrostStatus codes. Each method that returns one of these builds a request, awaits
 * _bifrostClient, often checks required fields in the reply, and sends any exception through
 * MakeBifrostFailResult, which logs it and picks a status by exception type. InitClient reads
 * TenancyId, and ValidateLicence stores the session id, so setting TenancyId, then calling
 * InitClient, then ValidateLicence gives the client a tenancy and a session before other calls.
 * Until a session is stored, SessionId returns a random per-instance fallback. The subscription,
 * placeholder, notification-channel and delete-session calls detect that fallback and make no
 * network call.
 */
using static PRIVERIO.Client.CommonServices.Helpers.BifrostApiServiceFunctions;
using System.Security.Cryptography;
using System.Text;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using BriteNex.Client.Enums;
using Welteria.ProxyDiscovery;
using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.Logger;
using PRIVERIO.Client.Common.Interfaces;
using BriteNex.Client.Models;
using WELTERIA.PRIVERIO.RegistryHelper;
using BriteNex.Client.Models.Requests;
using CommunityToolkit.Mvvm.Messaging;
using PRIVERIO.Client.Common;

namespace PRIVERIO.Client.CommonServices.Implementations
{
    public class BifrostApiService : IBifrostApiService
    {
        private readonly ILog _log;
        private readonly IConfig _config;
        private readonly IBifrostApiClient _bifrostClient;
        private readonly IApplicationPaths _applicationPaths;
        /// <summary>
        /// Set only by ValidateLicence from a non-null reply. While it holds no value, SessionId
        /// answers with the fallback below.
        /// </summary>
        private Guid? _bifrostSessionId;
        /// <summary>
        /// Random per instance. Comparing SessionId with it tells whether ValidateLicence has
        /// stored a session, and the subscription, placeholder, channel and delete methods check
        /// this first.
        /// </summary>
        private readonly Guid _bifrostSessionIdFallback = Guid.NewGuid();

        public Guid SessionId
        {
            get
            {
                // The debug line below is written on every read while no session is held, so each
                // guarded call made before validation adds one.
                if (_bifrostSessionId.HasValue) return _bifrostSessionId.Value;
                _log.WriteDebug($"Bifrost session ID is null or empty, using fallback of '{_bifrostSessionIdFallback}'. This may be due to a failed license validation.");
                return _bifrostSessionIdFallback;
            }
        }

        /// <summary>
        /// Read once by InitClient when the client is initialised; a later change does not update
        /// the tenancy already passed there.
        /// </summary>
        public Guid TenancyId { get; set; }

        /// <summary>
        /// Empty until InitClient. It is masked into log lines and passed to DeleteSession when the
        /// session is removed.
        /// </summary>
        private string _priverioLicense = string.Empty;
        private readonly IRegistryKeyHelper _registryKeyHelper;
        private readonly string _deviceId;
        private readonly BifrostApiServiceHelper _bifrostApiServiceHelper;

        public BifrostApiService(ILog log, IConfig config, IApplicationPaths applicationPaths,
                                 IRegistryKeyHelper registryKeyHelper, IProxyWrapper proxyWrapper,
                                 string deviceId, IBifrostApiClient? bifrostClient = null)
        {
            // Only this service's own log lines carry the category context; the default client
            // built below receives the unwrapped log.
            _log = new LogWithContext(log, new LogContext { Category = "Bifrost" });
            _config = config;
            // An injected client replaces the default one, which would otherwise be built from the
            // configured base URL, the proxy wrapper and the application paths.
            _bifrostClient = bifrostClient ?? new BifrostApiClient(log, config.ApiBaseUrl, proxyWrapper, applicationPaths);
            _applicationPaths = applicationPaths;
            _registryKeyHelper = registryKeyHelper;
            _deviceId = deviceId;
            // Used only by GetMappingGroupRequest, to add generated drive properties to the
            // mapping groups.
            _bifrostApiServiceHelper = new BifrostApiServiceHelper(_applicationPaths, _registryKeyHelper);
        }

        public void InitClient(string priverioLicence, string priverioVersion, string? msalToken = null)
        {
            // Kept so later log lines can mask it and DeleteCurrentSession can send it.
            _priverioLicense = priverioLicence;
            // TenancyId is read at this moment and passed in its string form along with the
            // licence, version and optional token.
            _bifrostClient.InitClient(priverioLicence, priverioVersion, msalToken, TenancyId.ToString());
        }


        public async Task<BifrostResult<MappingGroups>> GetMappingGroupRequest(Guid tenancyId, Guid applicationId, Guid preferredMappingGroupId)
        {
            try
            {
                var result = await _bifrostClient.GetMappingGroups(tenancyId, applicationId, preferredMappingGroupId);
                // A null reply counts as MalformedResponse and, unlike a thrown exception, sends
                // no invalid-config message.
                if (result == null) return new BifrostResult<MappingGroups>(BifrostStatus.MalformedResponse, null);

                var mappingGroups = new MappingGroups(result, _bifrostApiServiceHelper.GenerateAdditionalDriveProperties());
                return new BifrostResult<MappingGroups>(BifrostStatus.Success, mappingGroups);
            }
            catch (Exception bifrostException)
            {
                // Only this request broadcasts SetInvalidConfigStateMessage through the default
                // messenger on failure; the status is still mapped and returned afterwards.
                WeakReferenceMessenger.Default.Send(new SetInvalidConfigStateMessage());
                return MakeBifrostFailResult(bifrostException, (MappingGroups?)null);
            }
        }


        public async Task<BifrostResult<StartupPolicy>> GetPolicyRequest(string licence)
        {
            try
            {
                var result = await _bifrostClient.GetStartupPolicy(licence);
                // A null reply is MalformedResponse; exceptions are mapped, so an expired-licence
                // exception, for instance, yields LicenceExpired.
                if (result == null) return new BifrostResult<StartupPolicy>(BifrostStatus.MalformedResponse, null);

                var sp = new StartupPolicy(result);
                return new BifrostResult<StartupPolicy>(BifrostStatus.Success, sp);
            }
            catch (Exception bifrostException)
            {
                return MakeBifrostFailResult(bifrostException, (StartupPolicy?)null);
            }
        }

        public async Task<BifrostResult<BandwidthPolicy>> GetBandwidthPolicyById(Guid tenancyId, Guid policyId)
        {
            try
            {
                var result = await _bifrostClient.GetPolicyById(tenancyId, policyId);
                // All four policy methods use the same GetPolicyById call. The Type check ensures
                // the id names a bandwidth policy, and a policy of another kind is reported as
                // MalformedResponse rather than converted.
                if (result == null || result.Type != BriteNex.Client.Enums.PriverioPolicyType.Bandwidth)
                    return new BifrostResult<BandwidthPolicy>(BifrostStatus.MalformedResponse, null);

                var policy = new BandwidthPolicy(result);
                return new BifrostResult<BandwidthPolicy>(BifrostStatus.Success, policy);
            }
            catch (Exception bifrostException)
            {
                return MakeBifrostFailResult(bifrostException, (BandwidthPolicy?)null);
            }
        }


        public async Task<BifrostResult<CleanupPolicy>> GetCleanupPolicyById(Guid tenancyId, Guid policyId)
        {
            try
            {
                var result = await _bifrostClient.GetPolicyById(tenancyId, policyId);
                // As with bandwidth, a reply whose Type is not Cleanup is treated as
                // MalformedResponse.
                if (result == null || result.Type != BriteNex.Client.Enums.PriverioPolicyType.Cleanup)
                    return new BifrostResult<CleanupPolicy>(BifrostStatus.MalformedResponse, null);

                var policy = new CleanupPolicy(result);
                return new BifrostResult<CleanupPolicy>(BifrostStatus.Success, policy);
            }
            catch (Exception bifrostException)
            {
                return MakeBifrostFailResult(bifrostException, (CleanupPolicy?)null);
            }
        }


        public async Task<BifrostResult<DriveCollaborationPolicy>> GetDriveCollaborationPolicyById(Guid tenancyId, Guid policyId)
        {
            try
            {
                var result = await _bifrostClient.GetPolicyById(tenancyId, policyId);
                // A reply of any type other than DriveCollaboration is rejected as
                // MalformedResponse.
                if (result == null || result.Type != BriteNex.Client.Enums.PriverioPolicyType.DriveCollaboration)
                    return new BifrostResult<DriveCollaborationPolicy>(BifrostStatus.MalformedResponse, null);

                var policy = new DriveCollaborationPolicy(result);
                return new BifrostResult<DriveCollaborationPolicy>(BifrostStatus.Success, policy);
            }
            catch (Exception bifrostException)
            {
                return MakeBifrostFailResult(bifrostException, (DriveCollaborationPolicy?)null);
            }
        }


        public async Task<BifrostResult<FolderRedirectionPolicy>> GetFolderRedirectionPolicyById(Guid tenancyId, Guid policyId)
        {
            try
            {
                var result = await _bifrostClient.GetPolicyById(tenancyId, policyId);
                // A reply of any type other than FolderRedirection is rejected as
                // MalformedResponse.
                if (result == null || result.Type != BriteNex.Client.Enums.PriverioPolicyType.FolderRedirection)
                    return new BifrostResult<FolderRedirectionPolicy>(BifrostStatus.MalformedResponse, null);

                var policy = new FolderRedirectionPolicy(result);
                return new BifrostResult<FolderRedirectionPolicy>(BifrostStatus.Success, policy);
            }
            catch (Exception bifrostException)
            {
                return MakeBifrostFailResult(bifrostException, (FolderRedirectionPolicy?)null);
            }
        }


        public async Task<BifrostStatus> ValidateLicence(string osPlatform, string osVersion, string priverioVersion, Guid tenancyId)
        {
            try
            {
                // The device id goes out combined with the tenancy id and hashed, so one device
                // yields a different HashedDeviceId under each tenancy. If hashing throws,
                // ComputeSha256Hash returns the raw id instead.
                var telemetry = new PriverioClientTelemetry
                {
                    PriverioVersion = priverioVersion,
                    OsVersion = osVersion,
                    OsPlatform = osPlatform,
                    HashedDeviceId = ComputeSha256Hash(_deviceId, tenancyId.ToString())
                };

                var result = await _bifrostClient.ValidateLicence(telemetry, tenancyId);
                // Here a null reply is a licence problem, not MalformedResponse as in the other
                // requests.
                if (result == null) return BifrostStatus.LicenceIssue;

                // The session is stored and pushed to the client before any validity check, so a
                // reply later judged expired still replaces the session used by other calls.
                _bifrostSessionId = result.SessionId;
                _bifrostClient.SetSessionId(SessionId);
                var isValid = result.IsValid;

                // An exceeded user count is tolerated: it is logged and forces isValid to true,
                // whatever the reply's IsValid says.
                if (GetIsValidationResultUserCountExceeded(result))
                {
                    _log.WriteWarning("User count has been exceeded for license key : " + MaskLicence(_priverioLicense));
                    isValid = true;
                }

                // Expiry is checked after the user-count override and wins over it. A reply that
                // is both over count and expired returns LicenceExpired.
                if (GetIsValidationResultLicenceExpired(result))
                {
                    _log.WriteError("License has expired for license key : " + MaskLicence(_priverioLicense));
                    return BifrostStatus.LicenceExpired;
                }

                // The grace period only adds a warning; the outcome still comes from isValid.
                if (GetIsValidButInGracePeriod(result))
                {
                    _log.WriteWarning("License has expired and in grace period for license key : " + MaskLicence(_priverioLicense));
                }

                return isValid ? BifrostStatus.Success : BifrostStatus.LicenceIssue;
            }
            catch (Exception bifrostException)
            {
                // The bool payload is discarded; only the mapped status is returned.
                return MakeBifrostFailResult(bifrostException, false).ResponseStatus;
            }
        }

        private static string MaskLicence(string? licence)
        {
            // Keeps the last four characters: "ABCD1234EF" (10 characters) becomes "******34EF".
            // Null, empty or inputs of up to four characters give "****", so no character of a
            // short key is shown.
            if (string.IsNullOrEmpty(licence) || licence.Length <= 4) return "****";
            return new string('*', licence.Length - 4) + licence[^4..];
        }

        /// <summary>
        /// Logs the exception with one level of inner exception and wraps failResult in a
        /// BifrostResult whose status depends on the exception type. It does not throw, since the
        /// final clause catches any Exception.
        /// </summary>
        private BifrostResult<T> MakeBifrostFailResult<T>(Exception bifrostException, T failResult)
        {
            if (bifrostException.InnerException != null)
            {
                _log.WriteError("Bifrost issue: caught exception type {0} with message '{1}'; Detail: exception type {2} with message '{3}'", args: new object[] { bifrostException.GetType().Name, bifrostException.Message,
                    bifrostException.InnerException.GetType().Name, bifrostException.InnerException.Message });
            }
            else
            {
                _log.WriteError("Bifrost issue: caught exception type {0} with message '{1}'", args: new object[] { bifrostException.GetType().Name, bifrostException.Message });
            }

            try
            {
                // The exception is rethrown so that the catch clauses below can pick the status by
                // type. Their order matters: the first clause that matches wins. More specific
                // types must stay above their base types. LanlalorBadRequestException follows the
                // licence, MSAL, configuration and feature-disabled cases. LanlalorException comes
                // after all the Lanlalor types. Exception comes last.
                throw bifrostException;
            }
            catch (Renrolor.Platform.Exceptions.Client.BadRequest.License.LanlalorUserCountExceededException)
            {
                // ValidateLicence accepts a reply that only reports an exceeded user count, but
                // the same condition arriving as this exception yields a failure status.
                return new BifrostResult<T>(BifrostStatus.LicenceUserCountExceeded, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.BadRequest.License.LanlalorTenancyMismatchException)
            {
                return new BifrostResult<T>(BifrostStatus.WrongTenancy, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.BadRequest.License.LanlalorLicenseExpiredException)
            {
                // Writes the same masked-key error line as ValidateLicence does for an expired
                // reply, so both routes log alike.
                _log.WriteError("License has expired for license key : " + MaskLicence(_priverioLicense));
                return new BifrostResult<T>(BifrostStatus.LicenceExpired, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.BadRequest.License.LanlalorInvalidLicenseException)
            {
                return new BifrostResult<T>(BifrostStatus.LicenceIssue, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.BadRequest.Msal.LanlalorMsalAuthenticationException)
            {
                return new BifrostResult<T>(BifrostStatus.TokenIssue, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.BadRequest.Configuration.LanlalorInvalidConfigurationException)
            {
                return new BifrostResult<T>(BifrostStatus.ConfigurationIssue, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.BadRequest.LanlalorFeatureDisabledException)
            {
                return new BifrostResult<T>(BifrostStatus.FeatureDisabled, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.BadRequest.LanlalorBadRequestException)
            {
                return new BifrostResult<T>(BifrostStatus.BadRequest, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.LanlalorUnauthorizedException)
            {
                return new BifrostResult<T>(BifrostStatus.Unauthorized, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.LanlalorForbiddenException)
            {
                return new BifrostResult<T>(BifrostStatus.Forbidden, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Client.LanlalorNotFoundException)
            {
                return new BifrostResult<T>(BifrostStatus.NotFound, failResult);
            }
            catch (Renrolor.Platform.Exceptions.Server.LanlalorInternalServerErrorException)
            {
                return new BifrostResult<T>(BifrostStatus.InternalServerError, failResult);
            }
            catch (Renrolor.Platform.Exceptions.LanlalorException e)
            {
                // Any other Lanlalor exception falls back on its HTTP status code, mapped by
                // GetBifrostStatus.
                return new BifrostResult<T>(GetBifrostStatus(e.StatusCode), failResult);
            }
            catch (ArgumentException e)
            {
                // Raised in this file when ConvertToBifrostResourceType gives null. The message is
                // logged and the result is MalformedResponse, not UnknownError.
                _log.WriteError(e.Message);
                return new BifrostResult<T>(BifrostStatus.MalformedResponse, failResult);
            }
            catch (TaskCanceledException)
            {
                // Timeouts or cancellations that surface as TaskCanceledException, including ones
                // from PollOperationStatus's token, are reported as NoResponse.
                return new BifrostResult<T>(BifrostStatus.NoResponse, failResult);
            }
            catch (Exception)
            {
                return new BifrostResult<T>(BifrostStatus.UnknownError, failResult);
            }
        }

        private static BifrostStatus GetBifrostStatus(int? httpStatusCode)
        {
            // Maps only the listed codes. For example, 412 gives PreconditionFailed, while 502,
            // 429 or a null code give UnknownError.
            return httpStatusCode switch
            {
                400 => BifrostStatus.BadRequest,
                401 => BifrostStatus.Unauthorized,
                403 => BifrostStatus.Forbidden,
                404 => BifrostStatus.NotFound,
                412 => BifrostStatus.PreconditionFailed,
                500 => BifrostStatus.InternalServerError,
                _ => BifrostStatus.UnknownError
            };
        }

        public async Task DeleteCurrentSession(Guid tenancyId)
        {
            // With only the fallback there is no session to delete, so no call is made. Failures
            // from DeleteSession are not caught here and reach the caller.
            if (SessionId != _bifrostSessionIdFallback) await _bifrostClient.DeleteSession(tenancyId, SessionId, _priverioLicense);
        }

        public void SetMsalToken(string msalToken)
        {
            _bifrostClient.SetMsalToken(msalToken);
        }

        public void SetExternalId(string priverioVersion, string priverioLicence, string externalId)
        {
            // An empty id is only logged; it is still forwarded to the client.
            if (string.IsNullOrEmpty(externalId))
                _log.WriteDebug("ExternalId was empty while trying to set for user centric request signature override.");

            _bifrostClient.SetExternalId(priverioVersion, priverioLicence, externalId);
        }

        /// <summary>
        /// Interleaves the two UTF-8 byte arrays one byte at a time, driven by the device id's
        /// length. Device "ab" and tenancy "xyz" give a,x,b,y, so tenancy bytes beyond the device
        /// id's length are left out. The digest is returned as 64 lowercase hex characters.
        /// </summary>
        private string ComputeSha256Hash(string deviceId, string tenancyId)
        {
            try
            {
                var deviceIdBytes = Encoding.UTF8.GetBytes(deviceId);
                var tenancyIdBytes = Encoding.UTF8.GetBytes(tenancyId);

                var combinedBytes = new List<byte>();
                for (var i = 0; i < deviceIdBytes.Length; i++)
                {
                    combinedBytes.Add(deviceIdBytes[i]);
                    if (i < tenancyIdBytes.Length)
                        combinedBytes.Add(tenancyIdBytes[i]);
                }

                var hash = SHA256.HashData(combinedBytes.ToArray());
                var sBuilder = new StringBuilder();
                // Lowercase "x2" formatting, whereas the user hash in the subscription methods
                // uses uppercase Convert.ToHexString.
                foreach (var byteValue in hash) sBuilder.Append(byteValue.ToString("x2"));
                return sBuilder.ToString();
            }
            catch (Exception ex)
            {
                _log.WriteDebug("An error was thrown trying to hash the device id, " + ex.Message);
            }

            // Reached only when hashing threw; the unhashed device id then becomes HashedDeviceId.
            return deviceId;
        }

        /// <summary>
        /// Fetch the subscription for a resource that is available to the application with specified tenancy id and application id.
        /// </summary>
        /// <param name="request"><see cref="RequestSubscriptionRequest"/></param>
        /// <param name="tenancyId">The tenancy id.</param>
        /// <param name="applicationId">The application id.</param>
        /// <returns>A <see cref="BifrostResult{T}"/> wrapped <see cref="RequestSubscriptionResponse"/> for the asked cloud resource.</returns>
        public async Task<BifrostResult<RequestSubscriptionResponse?>> RequestSubscription(
            RequestSubscriptionRequest request,
            Guid tenancyId,
            Guid applicationId)
        {
            // Without a validated session, the request is answered locally as MalformedResponse
            // and no network call is made.
            if (SessionId == _bifrostSessionIdFallback)
            {
                return new BifrostResult<RequestSubscriptionResponse?>(BifrostStatus.MalformedResponse, null);
            }

            try
            {
                // ExternalUserId is hashed from its Guid bytes into 64 uppercase hex characters,
                // and only that hash is placed in the subscription as RemoteUserObjectIdHash.
                var externalUserId = _applicationPaths.ExternalUserId;
                var hashBytes = SHA256.HashData(externalUserId.ToByteArray());
                var remoteUserObjectIdHash = Convert.ToHexString(hashBytes);

                // An unmapped resource type throws ArgumentException, which MakeBifrostFailResult
                // logs and maps to MalformedResponse.
                PriverioResourceType? resourceType = ConvertToBifrostResourceType(request.CloudResourceType);
                if (resourceType is not PriverioResourceType typedResourceType)
                    throw new ArgumentException("Unknown cloud resource type");

                var subscription = new PriverioSubscription(request.ResourceId, typedResourceType)
                {
                    ChannelId = request.ChannelId,
                    Source = request.Source,
                    CallerIsPassiveSubscriber = request.CallerIsPassiveSubscriber,
                    RemoteUserObjectIdHash = remoteUserObjectIdHash
                };

                var sub = await _bifrostClient.RequestSubscription(subscription, tenancyId, applicationId);

                // A reply without a subscription type cannot be classified, so it is
                // MalformedResponse.
                if (sub.SubscriptionType is not { } subscriptionType)
                {
                    _log.WriteWarning("Bifrost API Service received null subscription type during RequestSubscription");
                    return new BifrostResult<RequestSubscriptionResponse?>(BifrostStatus.MalformedResponse, null);
                }

                // This branch only logs. A passive caller expects Active or Passive, a non-passive
                // caller anything but Passive, yet an unexpected type still continues to the
                // checks below.
                if (request.CallerIsPassiveSubscriber)
                {
                    if (subscriptionType != PriverioSubscriptionType.Active
                        && subscriptionType != PriverioSubscriptionType.Passive)
                    {
                        _log.WriteDebug($"Bifrost API Service received unexpected subscription type {sub.SubscriptionType} for resource ID {request.ResourceId} when requesting subscription for passive subscriber");
                    }
                    else
                    {
                        _log.WriteDebug($"Bifrost API Service received subscription type {sub.SubscriptionType} for resource ID {request.ResourceId} when requesting subscription for passive subscriber");
                    }
                }
                else
                {
                    if (subscriptionType == PriverioSubscriptionType.Passive)
                    {
                        _log.WriteDebug($"Bifrost API Service received unexpected subscription type {sub.SubscriptionType} for resource ID {request.ResourceId} when requesting subscription for non-passive subscriber");
                    }
                    else
                    {
                        _log.WriteDebug($"Bifrost API Service received subscription type {sub.SubscriptionType} for resource ID {request.ResourceId} when requesting subscription for non-passive subscriber");
                    }
                }

                SubscriptionDetails? subscriptionDetails = null;
                // Active and PlaceholderActive must carry an expiry timestamp; without one the
                // whole reply is MalformedResponse, even if placeholder data is present.
                if (subscriptionType == PriverioSubscriptionType.Active ||
                    subscriptionType == PriverioSubscriptionType.PlaceholderActive)
                {
                    if (sub.ExpiryTS is not { } expiryTS)
                    {
                        _log.WriteWarning("Bifrost API Service received null expiry timestamp when requesting subscription");
                        return new BifrostResult<RequestSubscriptionResponse?>(BifrostStatus.MalformedResponse, null);
                    }

                    subscriptionDetails = new SubscriptionDetails { ExpiryTS = expiryTS };
                }

                PlaceholderDetails? placeholderDetails = null;
                // Remote placeholder and combined subscriptions must carry a non-empty Id. For
                // PlaceholderActive both details are filled in.
                if (subscriptionType == PriverioSubscriptionType.Placeholder ||
                    subscriptionType == PriverioSubscriptionType.PlaceholderActive)
                {
                    if (sub.Id == Guid.Empty)
                    {
                        _log.WriteWarning($"Bifrost API Service received invalid placeholder ID type {sub.Id} when requesting subscription");
                        return new BifrostResult<RequestSubscriptionResponse?>(BifrostStatus.MalformedResponse, null);
                    }

                    placeholderDetails = new PlaceholderDetails
                    {
                        Id = sub.Id,
                        IdealRemoteExpiryTS = sub.IdealRemoteExpiryTs
                    };
                }

                // The details filled in depend only on the type: Active gives Subscription,
                // Placeholder gives Placeholder, PlaceholderActive gives both, and Passive or any
                // other type returns Success with both null.
                return new BifrostResult<RequestSubscriptionResponse?>(BifrostStatus.Success,
                    new()
                    {
                        Subscription = subscriptionDetails,
                        Placeholder = placeholderDetails
                    });
            }
            catch (Exception ex)
            {
                return MakeBifrostFailResult(ex, (RequestSubscriptionResponse?)null);
            }
        }


        /// <summary>
        /// Updates a subscription placeholder with a new expiry time and/or a new client state.
        /// </summary>
        public async Task<BifrostResult<UpdateSubscriptionPlaceholderResponse?>> UpdateSubscriptionPlaceholder(
            UpdateSubscriptionPlaceholderRequest request,
            Guid tenancyId,
            Guid applicationId)
        {
            // Same session guard as RequestSubscription: no stored session means MalformedResponse
            // without a call.
            if (SessionId == _bifrostSessionIdFallback)
            {
                return new BifrostResult<UpdateSubscriptionPlaceholderResponse?>(BifrostStatus.MalformedResponse, null);
            }

            try
            {
                // Computed exactly as in RequestSubscription, so both requests send the same hash
                // for one user.
                var externalUserId = _applicationPaths.ExternalUserId;
                var hashBytes = SHA256.HashData(externalUserId.ToByteArray());
                var remoteUserObjectIdHash = Convert.ToHexString(hashBytes);

                // The patch is built before the resource type is checked, but an unmapped type
                // still throws before anything is sent.
                var patchRequest = new PriverioSubscriptionsPatchRequest()
                {
                    ClientState = request.ClientState,
                    RemoteSubscriptionId = request.RemoteSubscriptionId,
                    RemoteSubscriptionExpiryTS = request.RemoteSubscriptionExpiryTS,
                    RemoteUserObjectIdHash = remoteUserObjectIdHash,
                };

                PriverioResourceType? resourceType = ConvertToBifrostResourceType(request.CloudResourceType);
                if (resourceType is not PriverioResourceType typedResourceType)
                    throw new ArgumentException("Unknown cloud resource type");

                var placeholder = await _bifrostClient.UpdateSubscriptionPlaceholder(
                    request.PlaceholderId,
                    patchRequest,
                    typedResourceType,
                    request.ResourceId,
                    tenancyId,
                    applicationId);

                // The updated placeholder must carry an expiry, and only that expiry is returned,
                // as Subscription details.
                if (placeholder.ExpiryTS is not DateTime expiryTS)
                {
                    _log.WriteWarning("Bifrost API Service received null expiry timestamp when updating subscription placeholder");
                    return new BifrostResult<UpdateSubscriptionPlaceholderResponse?>(BifrostStatus.MalformedResponse, null);
                }

                return new BifrostResult<UpdateSubscriptionPlaceholderResponse?>(BifrostStatus.Success,
                    new()
                    {
                        Subscription = new SubscriptionDetails { ExpiryTS = expiryTS }
                    });
            }
            catch (Exception ex)
            {
                return MakeBifrostFailResult(ex, (UpdateSubscriptionPlaceholderResponse?)null);
            }
        }

        public async Task<BifrostStatus> RegisterNotificationChannel(NotificationChannelRequest request, Guid tenancyId,
            Guid applicationId)
        {
            // A missing session is reported as a bare MalformedResponse status.
            if (SessionId == _bifrostSessionIdFallback)
            {
                return BifrostStatus.MalformedResponse;
            }

            try
            {
                PriverioResourceType? resourceType = ConvertToBifrostResourceType(request.CloudResourceType);
                if (resourceType is not PriverioResourceType typedResourceType)
                    throw new ArgumentException("Unknown cloud resource type");

                // One channel resource is sent per call, with the cloud resource id as its
                // Subject.
                var priverioNotificationChannel = new PriverioNotificationChannel()
                {
                    ChannelId = request.ChannelId,
                    Resources = new[]
                    {
                        new PriverioNotificationChannelResource()
                        {
                            Subject = request.CloudResourceId,
                            Source = request.Source,
                            ResourceType = typedResourceType
                        }
                    }
                };

                await _bifrostClient.RegisterNotificationChannel(priverioNotificationChannel, tenancyId, applicationId);

                // Success means only that the client call completed without throwing; no reply
                // content is checked.
                return BifrostStatus.Success;
            }
            catch (Exception bifrostException)
            {
                return MakeBifrostFailResult(bifrostException, false).ResponseStatus;
            }
        }

        public async Task<BifrostStatus> UnregisterNotificationChannel(NotificationChannelRequest request, Guid tenancyId,
            Guid applicationId)
        {
            if (SessionId == _bifrostSessionIdFallback)
            {
                return BifrostStatus.MalformedResponse;
            }

            try
            {
                PriverioResourceType? resourceType = ConvertToBifrostResourceType(request.CloudResourceType);
                if (resourceType is not PriverioResourceType typedResourceType)
                    throw new ArgumentException("Unknown cloud resource type");

                // The payload matches RegisterNotificationChannel field for field, built from the
                // same request properties.
                var priverioNotificationChannel = new PriverioNotificationChannel()
                {
                    ChannelId = request.ChannelId,
                    Resources = new[]
                    {
                        new PriverioNotificationChannelResource()
                        {
                            Subject = request.CloudResourceId,
                            Source = request.Source,
                            ResourceType = typedResourceType
                        }
                    }
                };

                await _bifrostClient.UnregisterNotificationChannel(priverioNotificationChannel, tenancyId, applicationId);

                // As with registration, completion without an exception is the only condition for
                // Success.
                return BifrostStatus.Success;
            }
            catch (Exception bifrostException)
            {
                return MakeBifrostFailResult(bifrostException, false).ResponseStatus;
            }
        }

        /// <summary>
        /// Unlike the subscription and channel calls, this has no session guard and can run before
        /// ValidateLicence.
        /// </summary>
        public async Task<BifrostResult<PollingOperationLevelResponse?>> PollOperationStatus(Guid tenancyId,
            Guid applicationId, CancellationToken cancellationToken = default)
        {
            try
            {
                var result = await _bifrostClient.PollOperationStatus(tenancyId, applicationId, cancellationToken);
                // Every level other than NormalMode, including any value added later,
                // is reported as Suspended.
                var operationLevel = result.OperationalLevel == OperationalLevel.NormalMode
                    ? PRIVERIO.Client.Common.Enums.OperationLevelEnum.Normal
                    : PRIVERIO.Client.Common.Enums.OperationLevelEnum.Suspended;

                var operationLevelResponse = new PollingOperationLevelResponse()
                {
                    MaxLagTime = TimeSpan.FromMinutes(result.MaxLagTime),
                    OperationLevel = operationLevel,
                    HasNotificationsEnabled = result.HasNotificationsEnabled
                };

                return new BifrostResult<PollingOperationLevelResponse?>(BifrostStatus.Success, operationLevelResponse);
            }
            catch (Exception bifrostException)
            {
                return MakeBifrostFailResult(bifrostException, (PollingOperationLevelResponse?)null);
            }
        }
    }
}
