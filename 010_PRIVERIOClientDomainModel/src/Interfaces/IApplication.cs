/*
 * Defines the application-wide contract: start and stop, pause for a number of seconds and resume,
 * and reload or unload the user. State is exposed as one tracker per concern: licence, pause,
 * sync, sign-in, network connection, database and core. Alongside these sit the core, the current
 * user, the config, an error map and an event for added endpoints.
 */
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.Common.Enums;
using System;
using PRIVERIO.Client.DomainModel.CustomEventArgs;
using System.Threading.Tasks;
using PRIVERIO.Generated.Config;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IApplication
    {
        string LicenceText { get; set; }
        
        LegacyStateTracker<LicenceState> LicenceStateTracker { get; }
        LegacyStateTracker<PausedState> PausedStateTracker { get; }
        LegacyStateTracker<SyncingState> SyncingStateTracker { get; }
        LegacyStateTracker<UserSignedInState> UserSignedInTracker { get; }
        LegacyStateTracker<ConnectionState> NetworkConnectionStateTracker { get; }
        LegacyStateTracker<DatabaseState> DatabaseStateTracker { get; }
        LegacyStateTracker<CoreState> CoreStateTracker { get; }

        event EventHandler<EndpointAddedEventArgs> EndpointAdded;


        IErrorMap ErrorMap { get; }
        bool DevelopmentMode { get; }
        bool IsLoading { get; set; }
        
        ICore Core { get; }
        IUser User { get; set; }

        IConfig Config { get; }


        Task Start();
        Task Stop();
        Task ReloadUser();
        Task UnloadUser();

        /// <summary>
        /// The uint parameter keeps negative pause lengths out at compile time.
        /// </summary>
        Task Pause(uint durationInSeconds);
        Task Resume();

        void SetUsername(string username);
    }
}
