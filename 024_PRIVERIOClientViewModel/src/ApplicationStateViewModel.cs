using CommunityToolkit.Mvvm.ComponentModel;
using PRIVERIO.Client.DomainModel.Interfaces;
using System;
using System.Threading.Tasks;
using System.Linq;
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.ViewModel
{
    /// <summary>
    /// The main viewmodel which the SystemTrayView uses to expose system-wide state for main window updates
    /// </summary>
    public class ApplicationStateViewModel : ObservableObject
    {
        private IApplication _application;
        private IServiceProvider _serviceProvider;
        private LicenceState _licenceState;
        private UserSignedInState _signedIn;
        private PausedState _pausedState;
        private SyncingState _syncingState;
        private CoreState _coreState;
        private ConnectionState _networkConnectionState;
        private AuthenticationState _authenticationState;

        private bool _allDrivesMounted, _someDrivesMounted;

        public bool DevelopmentMode => _application.DevelopmentMode;

        /// <summary>
        /// Represents the current licensing state of the application. This property is used to expose whether the application is currently licensed for use.
        /// </summary>
        public LicenceState Licensed { get { return _licenceState; } private set { SetProperty(ref _licenceState, value); } }

        /// <summary>
        /// Represents the current state of the user being signed into the system. This property is used to expose whether the user is currently signed in.
        /// </summary>
        public UserSignedInState UserSignedIn { get { return _signedIn; } private set { SetProperty(ref _signedIn, value); } }

        /// <summary>
        /// Represents the current paused state of the application. This property is used to expose whether the application is currently paused.
        /// </summary>
        public PausedState Paused { get { return _pausedState; } private set { SetProperty(ref _pausedState, value); } }

        /// <summary>
        /// Represents the current syncing state of the application. This property is used to expose whether the application is currently syncing with the server.
        /// </summary>
        public SyncingState Syncing { get { return _syncingState; } private set { SetProperty(ref _syncingState, value); } }

        /// <summary>
        /// Represents the current core state of the application. This property is used to expose the overall operational status of the core system.
        /// </summary>
        public CoreState CoreStatus { get { return _coreState; } private set { SetProperty(ref _coreState, value); } }

        /// <summary>
        /// Represents the current network connection state of the application. This property is used to expose the connectivity status of the application.
        /// </summary>
        public ConnectionState NetworkConnectionStatus { get { return _networkConnectionState; } private set { SetProperty(ref _networkConnectionState, value); } }

        /// <summary>
        /// Represents the current authentication state of the application. This property is used to expose whether the user has been authenticated with Box.
        /// </summary>
        public AuthenticationState AuthenticationStatus { get { return _authenticationState; } private set { SetProperty(ref _authenticationState, value); } }

        /// <summary>
        /// Represents the mount state of all drives under a user.
        /// </summary>
        /// <remarks>
        /// If true: All drives are mounted.
        /// If false: Either all drives are unmounted or some are mounted (See <see cref="SomeDrivesMounted"/>) 
        /// </remarks>
        public bool AllDrivesMounted { get { return _allDrivesMounted; } private set { SetProperty(ref _allDrivesMounted, value); } }

        /// <summary>
        /// Represents the mount state of all drives under a user.
        /// </summary>
        /// <remarks>
        /// If true: At least one drive is mounted.
        /// If false: No drive is mounted. (See <see cref="AllDrivesMounted"/>)
        /// </remarks>
        public bool SomeDrivesMounted { get { return _someDrivesMounted; } private set { SetProperty(ref _someDrivesMounted, value); } }

        /// <summary>
        /// Initializes a new instance of the ApplicationStateViewModel class
        /// </summary>
        /// <param name="application">The application object which provides details of the core Bifrost services</param>
        /// <param name="serviceProvider">The application service provider.</param>
        public ApplicationStateViewModel(IApplication application, IServiceProvider serviceProvider = null)
        {
            _application = application;
            _serviceProvider = serviceProvider;

            //subscribe to the update events that the application is raising - then raise our own events to feed updates to the UI
            _application.LicenceStateTracker.StateChanged += (s, e) => Licensed = e;
            // The same tracker also drives HandleUserSignIn below; this lambda only mirrors the
            // state into the bound property.
            _application.UserSignedInTracker.StateChanged += (s, e) => UserSignedIn = e;
            _application.PausedStateTracker.StateChanged += (s, e) => Paused = e;
            _application.SyncingStateTracker.StateChanged += (s, e) => Syncing = e;
            _application.CoreStateTracker.StateChanged += (s, e) => CoreStatus = e;
            _application.NetworkConnectionStateTracker.StateChanged += (s, e) => NetworkConnectionStatus = e;
            // Drive and authentication subscriptions can only be made once the user is signed in,
            // because the provider list belongs to the signed-in user.
            _application.UserSignedInTracker.StateChanged += HandleUserSignIn;

            //initialize property values
            Licensed = _application.LicenceStateTracker.State;
            // Initial values are read after subscribing, so a change raised between construction
            // and this read still reaches the properties.
            UserSignedIn = _application.UserSignedInTracker.State;
            Paused = _application.PausedStateTracker.State;
            Syncing = _application.SyncingStateTracker.State;
            CoreStatus = _application.CoreStateTracker.State;
            NetworkConnectionStatus = _application.NetworkConnectionStateTracker.State;
            HandleUserSignIn(this, UserSignedIn);
        }

        /// <summary>
        /// Pause the backend services
        /// </summary>
        /// <param name="durationInSeconds">the number of seconds to pause for (0 to resume)</param>
        public async Task Pause(uint durationInSeconds)
        {
            if (_application != null)
            {
                // A duration of zero means resume rather than a zero-length pause.
                if (durationInSeconds > 0)
                    await _application.Pause(durationInSeconds);
                else
                    await _application.Resume();
            }
        }

        /// <summary>
        /// Each In transition adds fresh handlers to every provider, so signing in again without a
        /// sign-out stacks duplicate subscriptions.
        /// </summary>
        private void HandleUserSignIn(object sender, UserSignedInState e)
        {
            if (e == UserSignedInState.SignedIn)
            {
                foreach (IProvider provider in _application.User.Providers)
                {
                    provider.DrivesInitialised += HandleDrivesInitialised;
                }

                // Only the first provider's authentication state is surfaced; other providers
                // never update AuthenticationStatus.
                if (_application.User.Providers.Count > 0)
                    _application.User.Providers.First().AuthenticationStateTracker.StateChanged += (s, x) => this.AuthenticationStatus = x;
            }
        }

        private void HandleDrivesInitialised(object sender, EventArgs e)
        {
            IProvider provider = (IProvider)sender;

            // A sender that is not an IProvider throws on the cast above, so the null check only
            // covers a null sender or a provider without drives.
            if (provider?.Drives != null)
            {
                // IsInitialised marks drives that already have a mount handler, so a repeated
                // DrivesInitialised event does not subscribe the same drive twice.
                foreach (var drive in provider.Drives.Where(x => !x.IsInitialised))
                {
                    drive.MountStateTracker.StateChanged += (s, a) => { HandleDriveMountingResult(provider); };
                    // Setting the flag here also makes ErrorTrackerViewModel skip this drive if it
                    // handles the same event later, so the two handlers depend on their order.
                    drive.IsInitialised = true;
                }
                // An empty drive list raises no mount events, so the flags would otherwise keep
                // their last value.
                if (provider.Drives.Any() == false)
                {
                    //when we have no drives left, we should show the "all mounted" to remove the error icon in the tray
                    AllDrivesMounted = true;
                }
            }
        }

        /// <summary>
        /// Both flags are recomputed from the whole provider, not only the drive that changed, so
        /// the result reflects every drive at once.
        /// </summary>
        private void HandleDriveMountingResult(IProvider provider)
        {
            // Any state other than Unmounted counts here, so drives still mounting keep
            // AllDrivesMounted true; with no drives All returns true.
            if (provider.Drives.All(x => x.MountStateTracker.State != MountState.Unmounted))
            {
                AllDrivesMounted = true;
            }
            else
            {
                AllDrivesMounted = false;
            }

            // Only a fully Mounted drive counts, so two drives both still mounting give
            // AllDrivesMounted true and SomeDrivesMounted false.
            if (provider.Drives.Any(x => x.MountStateTracker.State == MountState.Mounted))
            {
                SomeDrivesMounted = true;
            }
            else
            {
                SomeDrivesMounted = false;
            }
        }
    }
}
