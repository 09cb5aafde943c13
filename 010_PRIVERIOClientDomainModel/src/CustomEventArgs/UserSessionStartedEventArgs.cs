/*
 * Event data for a user session that has started. The constructor fills every value once, and the
 * private setters keep it read-only from outside.
 */
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Models;

namespace PRIVERIO.Client.DomainModel.CustomEventArgs
{
    using System;

    public class UserSessionStartedEventArgs : EventArgs
    {
        public UserSessionStartedEventArgs(StartupPolicy startupPolicy, MappingGroup mappingGroup,
            Guid applicationId, string authenticationToken, string userMachineDiscriminator, string priverioSessionId)
        {
            StartupPolicy = startupPolicy;
            MappingGroup = mappingGroup;
            // TenancyId comes from the startup policy instead of a separate parameter, so the two
            // always agree when the object is built.
            TenancyId = startupPolicy.TenancyId;
            ApplicationId = applicationId;
            // The authenticationToken parameter is stored under the name AuthenticationIdToken.
            AuthenticationIdToken = authenticationToken;
            UserMachineDiscriminator = userMachineDiscriminator;
            PriverioSessionId = priverioSessionId;
        }


        public StartupPolicy StartupPolicy { get; private set; }
        public MappingGroup MappingGroup { get; private set; }

        public Guid TenancyId { get; private set; }

        public Guid ApplicationId { get; private set; }

        public string AuthenticationIdToken { get; private set; }

        public string UserMachineDiscriminator { get; private set; }

        public string PriverioSessionId { get; private set; }
    }
}
