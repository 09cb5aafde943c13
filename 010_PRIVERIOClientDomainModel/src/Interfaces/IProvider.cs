/*
 * Represents one provider within a user's session. It holds trackers for session, authentication,
 * connection and mapping state, the drives and endpoints it manages, and the user's name, external
 * id, access token and machine discriminator. Calls cover starting and ending a session for a
 * mapping group, mapping and unmapping drives, authenticating, loading authentication from the
 * database, and error resolution or moves.
 */
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.Common.Enums;
using System;
using System.Collections.Generic;
using PRIVERIO.Client.DomainModel.CustomEventArgs;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using static Lanlalor.Priverio.Ui.FileSystemReply.Types;
using System.Threading.Tasks;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IProvider
    {
        LegacyStateTracker<SessionState> SessionStateTracker { get; }

        LegacyStateTracker<AuthenticationState> AuthenticationStateTracker { get; }
        LegacyStateTracker<ConnectionState> ConnectionStateTracker { get; }
        LegacyStateTracker<ProviderMappingState> ProviderMappingStateTracker { get; }

        IErrorMap ErrorMap { get; }

        /// <summary>
        /// Carries plain EventArgs, so the drives themselves must be read from Drives.
        /// </summary>
        event EventHandler DrivesInitialised;
        IReadOnlyList<IDrive> Drives { get; }

        event EventHandler<EndpointAddedEventArgs> EndpointAdded;
        IReadOnlyList<IEndpoint> Endpoints { get; }
        
        Guid ApplicationId { get; }

        /// <summary>
        /// Settable, unlike the read-only UserName below; the two are separate members.
        /// </summary>
        string CurrentUsername { get; set; }

        string UserName { get; }
        string UserExternalId { get; }
        string UserAccessToken { get; }
        string UserMachineDiscriminator { get; }

       
        
        IAuthenticationService AuthService { get; }
        

        Task StartSession(MappingGroup mappingGroup);
        Task EndSession();

        Task MapDrives(IList<Drive> mapping, bool authAssign);
        Task UnmapDrives();

        /// <summary>
        /// Returns a bool, as Authenticate does, for the caller to branch on.
        /// </summary>
        Task<bool> ResetAuthenticationAndReauthenticate();

        Task<bool> Authenticate();

        string GetAuthenticationIdToken();

        Task LoadAuthFromDb(string enteredUsername);

        Task<ErrorCode> RequestErrorMove(string id, string filePath);
        void RequestErrorResolution(string id);
    }
}
