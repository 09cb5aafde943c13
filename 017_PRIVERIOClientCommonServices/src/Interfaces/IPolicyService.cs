/*
 * Loads startup policy by licence key and mapping groups by tenancy and application. It then
 * exposes the resulting policies, the tenancy and session ids, and the UI switches as properties.
 * StartupPolicyLoaded signals when the startup load is done.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Models;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    public interface IPolicyService
    {
        Task<BifrostStatus> LoadStartupPolicy(string licenceKey, string priverioVersion);
        Guid GetTenancyId();
        Guid GetSessionId();
        /// <summary>
        /// preferredMappingGroupId is an optional string here, unlike the Guid taken by the Bifrost
        /// service's mapping group request.
        /// </summary>
        Task LoadMappingGroup(Guid tenancyId, Guid applicationId, string preferredMappingGroupId = null);

        bool PolicyFromLocalFiles { get; }
        bool NotificationsDisabled { get; }
        bool UserExitDisabled { get; }
        bool LicenceKeyUpdateDisabled { get; }
        bool UserLanguageSelectionDisabled { get; }

        string DefaultLanguage { get; }
        /// <summary>
        /// BrowserTitle is the only property in this contract with a setter.
        /// </summary>
        string BrowserTitle { get; set; }

        List<ProviderPolicy> Providers { get; }
        LoggingPolicy Logging { get; }
        UserInterfacePolicy UIPolicy { get; }
        CleanupPolicy CleanupPolicy { get; }
        StartupPolicy StartupPolicy { get; }
        MappingGroups MappingPolicy { get; }
        IEnumerable<MappingGroup> MappingGroupsToMount { get; }

        event EventHandler StartupPolicyLoaded;
    }
}
