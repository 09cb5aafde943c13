/*
 * Builds per-drive activity lists for the signed-in user's providers and tracks whether any drive
 * has recorded activity. On sign-in, a handler is attached to each provider's DrivesInitialised
 * event, and that handler rebuilds ActivityList with one ActivityItemViewModel per drive, orphan
 * drives first. Each item listens to its drive's activity feed, converts each event into an
 * ActivityHistory entry and adds it to its DriveInfo. When a WPF application is running this
 * happens on its dispatcher. Each item then raises HandleActivityChanged so the parent recomputes
 * HasActivity.
 */
using PRIVERIO.Client.Common;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.ViewModel.Entities;
using PRIVERIO.Generated.Config;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WELTERIA.PRIVERIO.Logger;
namespace PRIVERIO.Client.ViewModel
{
    public partial class ActivitiesViewModel : ObservableObject
    {
        private readonly DomainModel.Interfaces.IApplication _application;        
        private readonly IConfig _config;
        private readonly ILog _log;
        private bool initDrives;
        
        public ActivitiesViewModel(DomainModel.Interfaces.IApplication application, IConfig config, ILog log)
        {
            _application = application;
            _config = config;
            _log = log;

            _application.UserSignedInTracker.StateChanged += UserSignedInTracker_StateChanged;
            // Called once with the current state, so a user who is already signed in before
            // construction still gets the provider handlers attached.
            UserSignedInTracker_StateChanged(this, _application.UserSignedInTracker.State);
        }

        private void UserSignedInTracker_StateChanged(object? sender, Common.Enums.UserSignedInState e)
        {
            if (e == Common.Enums.UserSignedInState.SignedIn)
            {
                foreach (var provider in _application.User.Providers)
                {
                    // The lambda ignores the event arguments and rebuilds the whole list for all
                    // providers, not just the one that raised the event.
                    provider.DrivesInitialised += (s, x) => InitActivityEvents();
                }
            }
        }

        public void InitActivityEvents()
        {            
            if (_application == null || _application.User == null)
            {
                return;
            }

            // Creating the List enumerates the lazy iterator, which creates the items and
            // subscribes to them; assigning a new list instance raises the property change
            // notification.
            ActivityList = new(GenerateActivityItemViewModel(_application.User.Providers));
            EvaluateHasActivity();
        }
        
        public void EvaluateHasActivity()
        {            
            // Any returns false for an empty list, so no drives means no activity.
            HasActivity = ActivityList.Any(a => a.HasActivity);
        }

        #region Activities

        /// <summary>
        /// An iterator method, so none of its code runs until the result is enumerated.
        /// </summary>
        private IEnumerable<ActivityItemViewModel> GenerateActivityItemViewModel(IEnumerable<IProvider> providers)
        {            
            if (providers is null)
                yield break;

            foreach (var provider in providers)
            {
                // Ordering by the boolean descending puts orphan drives (true) before the others;
                // OrderBy is stable, so drives keep their relative order within each group.
                foreach (var drive in provider.Drives.OrderByDescending(d => d.IsOrphanDrive))
                {
                    var vm = new ActivityItemViewModel(drive, _config, _log);

                    // the activity item doesn't have access to the parent flags
                    vm.HandleActivityChanged += OnHandleActivityChanged;

                    yield return vm;
                }                
            }
        }

        private void OnHandleActivityChanged(object? sender, EventArgs args)
        {
            EvaluateHasActivity();
        }

        [ObservableProperty]
        private List<ActivityItemViewModel> activityList = [];
                
        [ObservableProperty]
        private bool hasActivity;
        #endregion
    }

    public partial class ActivityItemViewModel : ObservableObject
    {        
        private readonly IDrive _drive;        
        
        private TestCrashGenerator _crashGen;

        public string Title { get; private set; }
        
        [ObservableProperty]
        private DriveInfoUI driveInfo;

        public System.Windows.Input.ICommand DropDownCommand { get; private set; }

        [ObservableProperty]
        private bool isDropDownOpen = true;        

        [ObservableProperty]
        private bool hasActivity;
        
        public ActivityItemViewModel(IDrive drive, IConfig config, ILog log)
        {            
            _drive = drive ?? throw new ArgumentNullException(nameof(drive));
            _crashGen = new TestCrashGenerator(config, log);

            DriveInfo = ViewModel.Helpers.DriveFunctionHelper.ConvertIDriveToDriveInfoUI(drive);            
            // Orphan drives are shown under the fixed title "Background" instead of a drive
            // letter.
            Title = drive.IsOrphanDrive ? "Background" : drive.Mapping.DriveLetter;

            // Toggles the open flag, which starts as true.
            DropDownCommand = new RelayCommand(() => IsDropDownOpen = !IsDropDownOpen);

            SetupEvents();
        }

        private void SetupEvents()
        {
            if (_drive == null)
            {
                return;
            }

            // Passes the captured _drive and ignores the sender, so the handler always refers to
            // this item's own drive.
            _drive.ActivityFeed.ActivityRaised += (s, e) => ActivityFeed_ActivityRaised(_drive, e);
        }

        /// <summary>
        /// Converts object to Ui object and forwards to driveinfo viewmodel
        /// </summary>
        /// <param name="drive"></param>
        /// <param name="activity"></param>
        private void ActivityFeed_ActivityRaised(IDrive drive, PRIVERIO.Client.DomainModel.Interfaces.ActivityData activity)
        {
            ActivityHistory activityHistory = new()
            {
                Type = activity.Activity,
                State = activity.State,
                NodeId = activity.NodeId,
                FilePath = activity.FilePath,
                BytesTotal = activity.BytesTotal,
                BytesTransferred = activity.BytesTransferred
            };

            AddActivity(activityHistory);
        }

        public void AddActivity(ActivityHistory activityHistory)
        {
            // Activities arriving before DriveInfo is set are dropped.
            if (DriveInfo == null)
                return;

            // Application.Current is null when no WPF application is running, so the update runs
            // synchronously on the calling thread.
            if(System.Windows.Application.Current != null)
            {
                // BeginInvoke queues the work on the UI thread without waiting for it, so the
                // collections bound to the view are only changed on that thread.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The crash simulation runs only on this dispatcher path, not in the
                    // synchronous branch.
                    _crashGen.SimulateCrashIfNeeded(activityHistory.FilePath);

                    DriveInfo.AddActivity(activityHistory);

                    EvaluateHasActivity();

                    // HasActivity is updated before the parent is notified, so the parent's Any
                    // check sees the new value.
                    OnHandleActivityChanged();
                }));
            }
            else
            {
                DriveInfo.AddActivity(activityHistory);

                EvaluateHasActivity();

                OnHandleActivityChanged();
            }
        }

        public void EvaluateHasActivity()
        {
            // DriveInfo must be non-null here; AddActivity checks it before calling this method.
            HasActivity = DriveInfo.ActivityHistoryList.Count > 0;
        }
        
        /// <summary>
        /// created when the parent needs to update values
        /// </summary>
        public event EventHandler HandleActivityChanged;

        private void OnHandleActivityChanged()
        {
            // With no subscribers, the null-conditional call does nothing.
            HandleActivityChanged?.Invoke(this, EventArgs.Empty);
        }

    }
}
