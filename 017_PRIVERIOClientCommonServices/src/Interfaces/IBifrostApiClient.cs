/*
 * Contract for calls to the Bifrost service using BriteNex client models. It covers startup
 * policy, licence validation, sessions, mapping groups, policies, subscriptions, notification
 * channels and operation status polling. The MSAL token, external id and session id are held by
 * the client and set through setters rather than passed on each call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    public interface IBifrostApiClient
    {
        void InitClient(string priverioLicence, string priverioVersion, string msalToken = null,
            string tenancyId = null);

        Task<PriverioStartupPolicy> GetStartupPolicy(string licenceKey);
        Task<LicenseValidationResult> ValidateLicence(PriverioClientTelemetry licence, Guid tenancyId);

        void SetMsalToken(string msalToken);
        void SetExternalId(string priverioVersion, string priverioLicence, string externalId);
        void SetSessionId(Guid sessionId);
        Task DeleteSession(Guid tenancyId, Guid sessionId, string licenceId);

        /// <summary>
        /// preferredMappingGroupId is nullable and defaults to null, so callers may omit a
        /// preferred group.
        /// </summary>
        Task<MappingGroupsGetAllResponse> GetMappingGroups(Guid tenancyId, Guid applicationId,
            Guid? preferredMappingGroupId = null);

        Task<PriverioPolicy> GetPolicyById(Guid tenancyId, Guid policyId);

        Task<PriverioSubscription> RequestSubscription(PriverioSubscription data, Guid tenancyId, Guid applicationId);

        /// <summary>
        /// A placeholder update identifies its target by a resource type and a resource id, in
        /// addition to the subscription id.
        /// </summary>
        Task<PriverioSubscription> UpdateSubscriptionPlaceholder(Guid id, PriverioSubscriptionsPatchRequest request,
            PriverioResourceType resourceType, string resourceId, Guid tenancyId, Guid applicationId);


        public Task RegisterNotificationChannel(PriverioNotificationChannel data, Guid tenancyId, Guid applicationId);

        public Task UnregisterNotificationChannel(PriverioNotificationChannel data, Guid tenancyId, Guid applicationId);

        /// <summary>
        /// This is the only call in this contract that takes a cancellation token; it defaults to
        /// none.
        /// </summary>
        public Task<PriverioOperationalLevel> PollOperationStatus(Guid tenancyId, Guid applicationId,
            CancellationToken cancellationToken = default);
    }
}
