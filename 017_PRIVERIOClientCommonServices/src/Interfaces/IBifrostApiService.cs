using System;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Models;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    /// <summary>
    /// Service layer over the client that wraps responses in BifrostResult or BifrostStatus.
    /// </summary>
    public interface IBifrostApiService
    {
        /// <summary>
        /// Settable so that calls made later in the session use the current tenancy.
        /// </summary>
        Guid TenancyId { get; set; }
        Guid SessionId { get; }

        Task<BifrostResult<StartupPolicy>> GetPolicyRequest(string licence);

        /// <summary>
        /// Validates the licence with Bifrost.
        /// </summary>
        /// <param name="osPlatform"></param>
        /// <param name="osVersion"></param>
        /// <param name="priverioVersion"></param>
        /// <param name="tenancyId"></param>
        /// <returns>BifrostStatus.Success if no issues were detected</returns>
        Task<BifrostStatus> ValidateLicence(string osPlatform, string osVersion, string priverioVersion,
            Guid tenancyId);

        /// <summary>
        /// This takes a non-nullable preferred group, unlike the client method underneath, so a
        /// caller must always give one.
        /// </summary>
        Task<BifrostResult<MappingGroups>> GetMappingGroupRequest(Guid tenancyId, Guid applicationId,
            Guid preferredMappingGroupId);

        Task<BifrostResult<BandwidthPolicy>> GetBandwidthPolicyById(Guid tenancyId, Guid policyId);
        Task<BifrostResult<CleanupPolicy>> GetCleanupPolicyById(Guid tenancyId, Guid policyId);

        Task<BifrostResult<DriveCollaborationPolicy>> GetDriveCollaborationPolicyById(Guid tenancyId,
            Guid policyId);

        Task<BifrostResult<FolderRedirectionPolicy>> GetFolderRedirectionPolicyById(Guid tenancyId, Guid policyId);

        /// <summary>
        /// The session ended is the one held in SessionId.
        /// </summary>
        Task DeleteCurrentSession(Guid tenancyId);

        /// <summary>
        /// any null or empty value is ignored and not stored
        /// e.g. if priverioLicence is null, then bifrost client will not replace the priverioLicence
        /// </summary>
        /// <param name="priverioLicence"></param>
        /// <param name="priverioVersion"></param>
        /// <param name="msalToken"></param>
        public void InitClient(string priverioLicence, string priverioVersion, string msalToken = null);

        /// <summary>
        /// The parameter is named msalLicence, but it carries the MSAL token.
        /// </summary>
        public void SetMsalToken(string msalLicence);

        public void SetExternalId(string priverioVersion, string priverioLicence, string externalId);

        /// <summary>
        /// Failures come back inside the result, so callers check its status rather than catch
        /// exceptions.
        /// </summary>
        public Task<BifrostResult<RequestSubscriptionResponse>> RequestSubscription(
            RequestSubscriptionRequest request,
            Guid tenancyId, Guid applicationId);

        public Task<BifrostResult<UpdateSubscriptionPlaceholderResponse>> UpdateSubscriptionPlaceholder(
            UpdateSubscriptionPlaceholderRequest request, Guid tenancyId, Guid applicationId);

        /*
         * registers a notification channel onto an existing TenantAppUser
         */
        public Task<BifrostStatus> RegisterNotificationChannel(NotificationChannelRequest request, Guid tenancyId,
            Guid applicationId);

        /// <summary>
        /// The request has the same shape as for registration, so the channel it names is the one
        /// removed.
        /// </summary>
        public Task<BifrostStatus> UnregisterNotificationChannel(NotificationChannelRequest request,
            Guid tenancyId, Guid applicationId);


        /// <summary>
        /// Cancelling the token stops the poll early.
        /// </summary>
        public Task<BifrostResult<PollingOperationLevelResponse>> PollOperationStatus(Guid tenancyId,
            Guid applicationId, CancellationToken cancellationToken = default);
    }
}
