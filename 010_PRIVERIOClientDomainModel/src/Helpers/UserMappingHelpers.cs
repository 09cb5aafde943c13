/*
 * Asks the policy service to load the mapping group for its own tenancy and the provider's
 * application, passing the stored group ID. It skips the load only when the caller opts to abort
 * and that ID is null or empty.
 */
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.DomainModel.Helpers
{
    public static class UserMappingHelpers
    {
        public static async Task GetMappingGroupAsync(IPolicyService policyService, IProvider provider, string? storedMappingGroupId, bool abortOnNoStoreMappingGroupId = false)
        {
            if (abortOnNoStoreMappingGroupId && string.IsNullOrEmpty(storedMappingGroupId))
            {
                return;
            }

            await policyService.LoadMappingGroup(policyService.GetTenancyId(), provider.ApplicationId, storedMappingGroupId);
        }
    }
}
