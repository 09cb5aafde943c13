/*
 * Wraps a Bifrost client so the app can call its Priverio endpoints: startup policy, licence
 * validation, sessions, mapping groups, policies, subscriptions, notification channels and
 * operational level. The constructor stores the base URL and an optional ready-made client.
 * InitClient either refreshes that client's credentials or builds a new one through a
 * dependency-injection container, using options flattened into in-memory configuration.
 * SetExternalId stores a consumer-signature override that most later requests attach.
 * BifrostApiClientLogger forwards the Bifrost client's log messages into the app's ILog under the
 * "Bifrost" category.
 */
using System;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Helpers;
using PRIVERIO.Client.CommonServices.Interfaces;
using BriteNex.Client;
using BriteNex.Client.Enums;
using BriteNex.Client.Extensions;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

namespace PRIVERIO.Client.CommonServices.Implementations
{
    /// <summary>
    /// Each endpoint method first rejects empty IDs, then walks the client's node tree (tenancy,
    /// Priverio, application, resource) to build and execute one request.
    /// </summary>
    public class BifrostApiClient : IBifrostApiClient
    {
        private readonly ILog _log;
        private readonly string _baseUrl;
        private readonly IProxyWrapper _proxyWrapper;
        private readonly IApplicationPaths _applicationPaths;

        /// <summary>
        /// Stays null until InitClient builds a client or the constructor receives an injected one.
        /// </summary>
        private IBifrostClient? _bifrostClient;

        /// <summary>
        /// Used by the subscription, notification-channel, startup and operational-level calls, so
        /// those fail with this exception before initialisation instead of with a null reference.
        /// </summary>
        private IBifrostClient BifrostClient =>
            _bifrostClient ?? throw new Exception("Bifrost API Client has not been initialised");

        /// <summary>
        /// Null until SetExternalId is called; WithConsumerSignature receives whatever value is
        /// stored here at request time.
        /// </summary>
        private string? _requestOverrideConsumerSignature;

        public BifrostApiClient(ILog log, string baseUrl, IProxyWrapper proxyWrapper, IApplicationPaths applicationPaths, IBifrostClient? injectedClient = null)
        {
            _log = new LogWithContext(log, new LogContext { Category = "Bifrost" });
            _proxyWrapper = proxyWrapper;
            _applicationPaths = applicationPaths;

            if (!string.IsNullOrEmpty(baseUrl))
            {
                baseUrl = baseUrl.TrimEnd('/');
            }

            _baseUrl = baseUrl;

            // With an injected client, InitClient only updates its token, credentials and tenancy
            // instead of building a new client.
            if (injectedClient != null)
            {
                _bifrostClient = injectedClient;
            }
        }

        public void InitClient(string priverioLicence, string priverioVersion, string? msalToken = null, string? tenancyId = null)
        {
            // With no licence this returns before anything is set, so the client stays null unless
            // one was injected.
            if (string.IsNullOrEmpty(priverioLicence)) //service Mode can have no license
                return;

            // An existing client, whether injected or built earlier, is updated in place rather
            // than replaced.
            if (_bifrostClient != null)
            {
                if (!string.IsNullOrEmpty(msalToken))
                {
                    _bifrostClient.SetMsalToken(msalToken);
                }

                if (!string.IsNullOrEmpty(priverioLicence))
                {
                    // The token passed here may be null or empty when only a licence is supplied.
                    _bifrostClient.SetMsalCredentials(msalToken, priverioLicence);
                }

                // Guid.TryParse returns false for null or malformed input, so the tenancy is left
                // unchanged in those cases.
                if (Guid.TryParse(tenancyId, out var tid))
                {
                    _bifrostClient.SetTenancyId(tid);
                }

                return;
            }

            // TenancyId is set only when both the token and the tenancy ID are present; new Guid
            // throws FormatException on a malformed ID. The two signatures are computed for the
            // current month and for one month earlier, and the offline TTL of 120 hours is five
            // days.
            var options = new BifrostClientOptions
            {
                BaseUrl = _baseUrl,
                Scope = "bifrost",
                GrantType = GrantType.Msal_delegation,
                MsalPriverioLicence = priverioLicence,
                UseSilentRefresh = true,
                AppName = "PRIVERIO",
                AppVersion = priverioVersion,
                TenancyId = string.IsNullOrEmpty(msalToken) || string.IsNullOrEmpty(tenancyId)
                    ? null
                    : new Guid(tenancyId),
                MsalToken = msalToken,
                OfflineCache = new OfflineCacheOptions
                {
                    CachePath = _applicationPaths.BifrostCachePath,
                    ConsumerSignature = GenerateSignature(priverioVersion, priverioLicence, DateTime.UtcNow),
                    PreviousConsumerSignature = GenerateSignature(priverioVersion, priverioLicence, DateTime.UtcNow.AddMonths(-1)),
                    OfflineTtl = TimeSpan.FromHours(120)
                }
            };

            // Flattens the options object into configuration key/value pairs under the
            // "BifrostClient" section, which AddBifrostClient then reads back.
            var configurationValues = ConfigurationHelper.CreateConfiguration(options, "BifrostClient");

            // set up injections 
            var configurationRoot = new ConfigurationBuilder().AddInMemoryCollection(configurationValues).Build();

            // The proxy wrapper and a logger adapter carrying this class's contextual log are
            // handed to the client's registration.
            var servicesCollection = new ServiceCollection()
                .AddBifrostClient(configurationRoot, _proxyWrapper, new BifrostApiClientLogger(_log));

            var serviceProvider = servicesCollection.BuildServiceProvider();

            // Only the resolved client is kept; the service provider itself is not stored.
            _bifrostClient = serviceProvider.GetRequiredService<IBifrostClient>();
        }

        /// <summary>
        /// Needs no tenancy; the request is addressed by the licence key alone.
        /// </summary>
        public async Task<PriverioStartupPolicy> GetStartupPolicy(string licenceKey)
        {
            return await BifrostClient.Priverio.Startup
                .Request()
                .LicenseKey(licenceKey)
                .Get()
                .ExecuteAsync();
        }

        public async Task<LicenseValidationResult> ValidateLicence(PriverioClientTelemetry licence, Guid tenancyId)
        {
            ValidateTenancyId(tenancyId);

            // If the client is null, this reports a tenancy error rather than the "not
            // initialised" exception.
            var tenancyNode = _bifrostClient?.Tenancies[tenancyId];
            if (tenancyNode == null)
            {
                throw new ArgumentException(BifrostApiClientError.TenancyId.ToString());
            }

            return await tenancyNode.Priverio.Licenses.Validate.Request().Post(licence).ExecuteAsync();
        }

        /// <summary>
        /// An empty token is ignored, and the call does nothing if no client exists yet.
        /// </summary>
        public void SetMsalToken(string msalToken)
        {
            if (string.IsNullOrEmpty(msalToken))
                return;

            _bifrostClient?.SetMsalToken(msalToken);
        }

        /// <summary>
        /// The signature includes the external ID and is computed once, for the current month, when
        /// this is called; it is not pushed into the client, only attached to later requests.
        /// </summary>
        public void SetExternalId(string priverioVersion, string priverioLicence, string externalId)
        {
            _requestOverrideConsumerSignature = GenerateSignature(priverioVersion, priverioLicence, DateTime.UtcNow, externalId);
        }

        public void SetSessionId(Guid sessionId)
        {
            _bifrostClient?.SetSessionId(sessionId);
        }


        /// <summary>
        /// Best-effort removal: validation and the tenancy lookup can still throw, but any failure
        /// of the delete request itself is only logged.
        /// </summary>
        public async Task DeleteSession(Guid tenancyId, Guid sessionId, string licenceId)
        {
            ValidateTenancyId(tenancyId);
            ValidateSessionId(sessionId);
            ValidateLicenceId(licenceId);

            var tenancyNode = _bifrostClient.Tenancies[tenancyId];
            if (tenancyNode == null)
            {
                throw new ArgumentException(BifrostApiClientError.TenancyId.ToString());
            }

            try
            {
                // give it 3 seconds
                var cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(3)).Token;
                // Uses the 3-second token, so a slow server ends in cancellation, which the catch
                // below absorbs.
                await tenancyNode.Priverio.Licenses[licenceId].Sessions[sessionId]
                    .Request()
                    .Delete()
                    .WithConsumerSignature(_requestOverrideConsumerSignature)
                    .ExecuteAsync(cancellationToken);
            }
            catch
            {
                // Every exception lands here, including cancellation after the timeout, and none
                // is rethrown.
                _log.WriteWarning("We were unable to remove the PRIVERIO session. This is not a critical error but may cause inaccurate counts of active users.");
            }
        }

        public async Task<MappingGroupsGetAllResponse> GetMappingGroups(Guid tenancyId, Guid applicationId, Guid? preferredMappingGroupId = null)
        {
            ValidateTenancyId(tenancyId);
            ValidateApplicationId(applicationId);

            var tenancyNode = _bifrostClient?.Tenancies[tenancyId];
            if (tenancyNode == null)
            {
                throw new ArgumentException(BifrostApiClientError.TenancyId.ToString());
            }

            var applicationNode = tenancyNode.Priverio.Applications[applicationId];
            if (applicationNode == null)
            {
                throw new ArgumentException(BifrostApiClientError.ApplicationId.ToString());
            }

            // Default groups are always requested; for example, a preferred ID g gives "isdefault
            // eq true or id eq g".
            var filter = $"isdefault eq true";
            // A null or empty preferred ID leaves the filter matching default groups only.
            if (preferredMappingGroupId is { } && preferredMappingGroupId != Guid.Empty)
            {
                filter += $" or id eq {preferredMappingGroupId}";
            }

            // Expands each group's mappings, capped at 26 per group, with their drive setting and
            // folder-redirection policy, plus the group's collaboration, cleanup, bandwidth and
            // telemetry policies.
            return await applicationNode.MappingGroups.Request()
                .Filter(filter)
                .Expand("mappings($expand=driveSetting,folderredirectionpolicy;$top=26)," +
                        "driveCollaborationPolicy," +
                        "cleanuppolicy," +
                        "bandwidthpolicy," +
                        "telemetrypolicy"
                )
                .Get()
                .WithConsumerSignature(_requestOverrideConsumerSignature)
                .ExecuteAsync();
        }

        public async Task<PriverioPolicy> GetPolicyById(Guid tenancyId, Guid policyId)
        {
            ValidateTenancyId(tenancyId);
            ValidatePolicyId(policyId);

            var tenancyNode = _bifrostClient?.Tenancies[tenancyId];
            if (tenancyNode == null)
            {
                throw new ArgumentException(BifrostApiClientError.TenancyId.ToString());
            }

            return await tenancyNode.Priverio.Policies[policyId]
                .Request()
                .Get()
                .WithConsumerSignature(_requestOverrideConsumerSignature)
                .ExecuteAsync();
        }

        /// <summary>
        /// Indexes through the BifrostClient property, so this throws if the client was never
        /// initialised.
        /// </summary>
        public async Task<PriverioSubscription> RequestSubscription(PriverioSubscription data, Guid tenancyId, Guid applicationId)
        {
            ValidateTenancyId(tenancyId);
            ValidateApplicationId(applicationId);

            var subscriptionRequest = BifrostClient.Tenancies[tenancyId].Priverio.Applications[applicationId].Subscriptions
                .Request()
                .Post(data)
                .WithConsumerSignature(_requestOverrideConsumerSignature);

            return await subscriptionRequest.ExecuteAsync();
        }

        public async Task<PriverioSubscription> UpdateSubscriptionPlaceholder(Guid id,
            PriverioSubscriptionsPatchRequest request,
            PriverioResourceType resourceType,
            string resourceId,
            Guid tenancyId,
            Guid applicationId)
        {
            ValidateTenancyId(tenancyId);
            ValidateApplicationId(applicationId);

            // The patched subscription is addressed by resource type, then resource ID, then
            // subscription ID.
            var subscriptionRequest = BifrostClient.Tenancies[tenancyId].Priverio.Applications[applicationId]
                .Subscriptions[resourceType][resourceId][id]
                .Request().Patch(request)
                .WithConsumerSignature(_requestOverrideConsumerSignature);

            return await subscriptionRequest.ExecuteAsync();
        }

        public async Task RegisterNotificationChannel(PriverioNotificationChannel data, Guid tenancyId, Guid applicationId)
        {
            ValidateTenancyId(tenancyId);
            ValidateApplicationId(applicationId);

            await BifrostClient.Tenancies[tenancyId].Priverio.Applications[applicationId].NotificationChannels
                .Request()
                .Post(data)
                .WithConsumerSignature(_requestOverrideConsumerSignature)
                .ExecuteAsync();
        }

        public async Task UnregisterNotificationChannel(PriverioNotificationChannel data, Guid tenancyId, Guid applicationId)
        {
            ValidateTenancyId(tenancyId);
            ValidateApplicationId(applicationId);

            // The channel to remove is sent as the body of the DELETE request.
            var channelRequest = BifrostClient.Tenancies[tenancyId].Priverio.Applications[applicationId].NotificationChannels
                .Request()
                .Delete(data)
                .WithConsumerSignature(_requestOverrideConsumerSignature);

            await channelRequest.ExecuteAsync();
        }

        /// <summary>
        /// Unlike the other application calls, this sends no consumer-signature override and uses
        /// the caller's cancellation token.
        /// </summary>
        public async Task<PriverioOperationalLevel> PollOperationStatus(Guid tenancyId, Guid applicationId, CancellationToken cancellationToken = default)
        {
            ValidateTenancyId(tenancyId);
            ValidateApplicationId(applicationId);

            return await BifrostClient.Tenancies[tenancyId]
                .Priverio.Applications[applicationId].OperationalLevel
                .Request()
                .Get()
                .ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Builds a slash-separated identity string from version, Windows user SID, Bifrost host,
        /// licence, optional external ID and month, then hashes it with HashGenerationHelper.
        /// </summary>
        string GenerateSignature(string priverioVersion, string priverioLicence, DateTime time, string externalId = ""
        )
        {
            // new Uri throws if the base URL is empty or relative, so a signature needs an
            // absolute base URL.
            var priverioBifrostHost = new Uri(_baseUrl).Host;
            // Relies on the current Windows identity; "user" is substituted when the SID value is
            // null.
            var currentUser = System.Security.Principal.WindowsIdentity.GetCurrent().User.Value ?? "user";
            // Truncates to the first day of the month, so a time on the 17th and one on the 2nd of
            // the same month give the same yyyyMMdd value and therefore the same signature.
            var dateOfMonth = new DateTime(time.Year, time.Month, 1, 0, 0, 0).ToString("yyyyMMdd");

            // When present, the external ID sits between the licence and the date; otherwise that
            // segment is left out entirely.
            var hashId = !string.IsNullOrEmpty(externalId)
                ? $"{priverioVersion}/{currentUser}/{priverioBifrostHost}/{priverioLicence}/{externalId}/{dateOfMonth}"
                : $"{priverioVersion}/{currentUser}/{priverioBifrostHost}/{priverioLicence}/{dateOfMonth}";

            return HashGenerationHelper.CreateHash(hashId);
        }

        /// <summary>
        /// These checks reject only Guid.Empty; any other GUID passes, even one that matches
        /// nothing on the server.
        /// </summary>
        private static void ValidateTenancyId(Guid tenancyId)
        {
            if (tenancyId == Guid.Empty)
            {
                throw new ArgumentException("Tenancy ID is invalid (empty)");
            }
        }

        private static void ValidateApplicationId(Guid applicationId)
        {
            if (applicationId == Guid.Empty)
            {
                throw new ArgumentException("ApplicationId ID is invalid (empty)");
            }
        }

        private static void ValidatePolicyId(Guid policyId)
        {
            if (policyId == Guid.Empty)
            {
                throw new ArgumentException("Policy ID is invalid (empty)");
            }
        }

        private static void ValidateSessionId(Guid sessionId)
        {
            if (sessionId == Guid.Empty)
            {
                throw new ArgumentException("Session ID is invalid (empty)");
            }
        }

        /// <summary>
        /// Null and empty strings are both rejected; whitespace-only IDs pass.
        /// </summary>
        private static void ValidateLicenceId(string licenceId)
        {
            if (string.IsNullOrEmpty(licenceId))
            {
                throw new ArgumentException("LicenceId ID is invalid (empty)");
            }
        }
    }

    /// <summary>
    /// Adapts the Bifrost client's logging interface to ILog, adding an "ApiClient" ID to the
    /// "Bifrost" category.
    /// </summary>
    public class BifrostApiClientLogger : IBifrostClientLogger
    {
        private readonly ILog _log;

        public BifrostApiClientLogger(ILog log)
        {
            _log = new LogWithContext(log, new LogContext { Category = "Bifrost", Id = "ApiClient" });
        }

        public void LogError(string message)
        {
            _log.WriteError(message);
        }

        public void LogTrace(string message)
        {
            // Trace messages are written at debug level, since ILog is only called here with
            // error, debug and warning writes.
            _log.WriteDebug(message);
        }

        public void LogWarning(string message)
        {
            _log.WriteWarning(message);
        }
    }
}
