/*
 * Holds the bindable state of one mounted drive: its errors and conflicts, the node ids of files
 * being uploaded, and a capped history of file activities. AddError, RemoveError, AddConflict,
 * Create activities and any reassignment of Errors call UpdateDriveStatusPanel. That method resets
 * the panel fields and then applies the first matching state, in the order unavailable, mounting,
 * issues, uploading and up to date. AddActivity merges repeated progress events for the same
 * NodeId and Type into one entry. It then re-sorts the history so that in-progress items come
 * first, followed by the rest from newest to oldest.
 */
using System.Collections.ObjectModel;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.ViewModel.Languages;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Windows;

namespace PRIVERIO.Client.ViewModel.Entities
{
    /// <summary>
    /// Used to keep track of the drives that are mounted in the system
    /// </summary>
    public partial class DriveInfoUI : ObservableObject
    {
        public string Name { get; set; }
        public string DriveLetter { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// Built again on each read from Name and DriveLetter through GetDriveLabelForDisplay.
        /// </summary>
        public string DriveLabel
        {
            get
            {
                return GetDriveLabelForDisplay();
            }
        }
        public int UploadingFilesCount
        {
            // Counts the node ids kept by UpdateUploadingFilesStatus, which are Create activities
            // that are started or underway and not yet finished or aborted.
            get { return _uploadingFiles.Count; }
        }
        public bool IsOrphan { get; set; }
        public PriverioDriveType DriveType { get; set; }
        public bool HasIssues
        {
            get
            {
                return HasErrors || HasConflict;
            }
        }
        public bool HasErrors
        {
            get
            {
                // A mapping error is ignored while the drive is forbidden, and IsForbidden is also
                // true for orphan drives. Provider and network errors are not counted here, and
                // conflicts count only through HasIssues.
                return (HasMappingError && !IsForbidden) ||
                HasDriveError ||
                HasSyncError ||
                HasDriveInUseError ||
                HasOutOfDriveLetters;
            }
        }

        public bool HasMappingError
        {
            get
            {
                return Errors.Any(x => x.ErrorType == DriveErrorType.MappingError);
            }
        }

        public bool HasProviderError
        {
            get
            {
                return Errors.Any(x => x.ErrorType == DriveErrorType.ProviderError);
            }
        }

        public bool HasNetworkError
        {
            get
            {
                return Errors.Any(x => x.ErrorType == DriveErrorType.NetworkError);
            }
        }

        public bool HasDriveError
        {
            get
            {
                return Errors.Any(x => x.ErrorType == DriveErrorType.DriveError);
            }
        }

        public bool HasSyncError
        {
            get
            {
                return Errors.Any(x => x.ErrorType == DriveErrorType.SyncError);
            }
        }

        public bool HasConflict
        {
            get
            {
                return Errors.Any(x => x.ErrorType == DriveErrorType.Conflict);
            }
        }

        public bool IsForbidden
        {
            get
            {
                // An orphan drive counts as forbidden even when Errors holds no Forbidden entry.
                return Errors.Any(x => x.ErrorType == DriveErrorType.Forbidden) || IsOrphan;
            }
        }

        public bool HasDriveInUseError
        {
            get
            {
                return Errors.Any(x => x.ErrorType == DriveErrorType.DriveInUseNonPRIVERIO);
            }
        }

        public bool HasOutOfDriveLetters
        {
            get
            {
                return Errors.Any(x => x.ErrorType == DriveErrorType.OutOfDriveLetters);
            }
        }

        public string ImageSource
        {
            get
            {
                return GetImageSource();
            }
        }

        public bool IsExplorerVisible
        {
            get
            {
                // Sync, provider and network errors and conflicts leave the explorer visible; only
                // mapping, drive, drive-in-use and out-of-letters errors or the mounting and
                // unavailable flags hide it.
                return !HasMappingError && 
                       !HasDriveError && 
                       !HasDriveInUseError && 
                       !HasOutOfDriveLetters &&
                       !IsMounting && 
                       !IsDriveUnavailable;
            }
        }

        /// <summary>
        /// Setting this flag or IsDriveUnavailable does not refresh the status panel by itself.
        /// Both are read the next time UpdateDriveStatusPanel runs.
        /// </summary>
        public bool IsMounting { get; set; }
        public bool IsDriveUnavailable { get; set; }

        /// <summary>
        /// The generated Errors property calls OnErrorsChanged only when the whole list is
        /// assigned. Adding or removing items in place raises nothing, so AddError and RemoveError
        /// refresh the panel explicitly.
        /// </summary>
        [ObservableProperty]
        List<DriveErrorUI> errors = new List<DriveErrorUI>();

        [ObservableProperty]
        private string driveStatusText = Resource.AppStatus_UpToDate;

        [ObservableProperty]
        private string driveStatusWarningText = string.Empty;

        [ObservableProperty]
        private string driveStatusIcon = "/Resources/Images/DriveView/uptodate_icon.png";

        [ObservableProperty]
        private Visibility driveStatusButtonVisibility = Visibility.Collapsed;

        [ObservableProperty]
        private Visibility driveStatusWarningVisibility = Visibility.Collapsed;

        /// <summary>
        /// Left at the default enum value, which for WPF Visibility is Visible.
        /// </summary>
        [ObservableProperty]
        private Visibility driveStatusErrorVisibility;

        [ObservableProperty]
        private double driveAvailableOpacity = 1.0;

        public ObservableCollection<ActivityHistory> ActivityHistoryList { get; set; } = new ObservableCollection<ActivityHistory>();
        /// <summary>
        /// Maximum entry count kept by AddActivity before it drops the last entry.
        /// </summary>
        public int ActivityHistoryLimit { get; set; } = 100;
        /// <summary>
        /// Node ids of files being uploaded. An id is added only when it is absent, so each node
        /// appears at most once.
        /// </summary>
        private List<string> _uploadingFiles = new List<string>();

        public void AddConflict(ConflictData e)
        {
            // Maps the ConflictData fields onto a Conflict error with a fresh ErrorID, so
            // reporting the same conflict twice creates two separate entries.
            var error = new DriveErrorUI
            {
                ErrorType = DriveErrorType.Conflict,
                ConflictType = e.Conflict,
                OriginLocalPath = e.SystemBasePath,
                ConflictingRemotePath = e.CloudConflictingPath,
                NewLocalPath = e.SystemResolvedPath,
                LocalId = e.LocalId,
                RemoteId = e.RemoteId,
                EndpointId = e.EndpointId,
                LocalNodeType = e.LocalNodeType,
                RemoteNodeType = e.RemoteNodeType,
                DriveLetter = DriveLetter,
                ErrorID = Guid.NewGuid()
            };
            AddError(error);
        }

        public void AddError(DriveErrorUI error)
        {
            Errors.Add(error);
            UpdateDriveStatusPanel();
        }

        public void RemoveError(DriveErrorUI error)
        {
            // If the item is not in the list, nothing is removed, but the panel is still
            // refreshed.
            Errors.Remove(error);
            UpdateDriveStatusPanel();
        }

        private string GetImageSource()
        {
            // The Direct types and any unlisted type get the single drive icon; the Dynamic types
            // get the converge icon.
            switch (DriveType)
            {
                case PriverioDriveType.DirectOneDrive:
                    return "/Resources/Images/DriveView/single_drive_icon.png";
                case PriverioDriveType.DirectSharePointSite:
                    return "/Resources/Images/DriveView/single_drive_icon.png";
                case PriverioDriveType.DirectSharePointDocumentLibrary:
                    return "/Resources/Images/DriveView/single_drive_icon.png";
                case PriverioDriveType.DynamicCustom:
                    return "/Resources/Images/DriveView/converge_drive_icon.png";
                case PriverioDriveType.DynamicOneDriveShortcuts:
                    return "/Resources/Images/DriveView/converge_drive_icon.png";
                case PriverioDriveType.DynamicSharePointSites:
                    return "/Resources/Images/DriveView/converge_drive_icon.png";
                case PriverioDriveType.DynamicMicrosoftTeams:
                    return "/Resources/Images/DriveView/converge_drive_icon.png";
            }
            return "/Resources/Images/DriveView/single_drive_icon.png";
        }

        public void AddActivity(ActivityHistory activity)
        {
            // Runs for every activity before the history is touched, so the upload count and panel
            // are current even when the activity is not added below.
            UpdateUploadingFilesStatus(activity);
            //after upload finised it becomes update
            if (activity.Type is ActivityType.Create || activity.Type is ActivityType.Update)
            {
                switch (activity.State)
                {
                    //remove same activities
                    case ActivityState.Finished:
                        // A Finished activity only clears the underway entries for its node and
                        // type and returns without adding itself, so finished creates and updates
                        // never stay in the history.
                        var removeItems = ActivityHistoryList.Where(x => x.NodeId == activity.NodeId && x.Type == activity.Type && x.State == ActivityState.Underway).ToList();
                        if (removeItems.Any())
                        {
                            foreach (var item in removeItems)
                            {
                                ActivityHistoryList.Remove(item);
                            }
                        }
                        return;
                    //update same or add new started activity
                    case ActivityState.Underway:
                        {
                            // Started or underway entries for the same node and type are updated
                            // in place and the method returns. This way one row shows progress
                            // instead of a new row for each event, and a new row is added only
                            // when none match.
                            var updateItems = ActivityHistoryList.Where(x => x.NodeId == activity.NodeId && x.Type == activity.Type && (x.State == activity.State || x.State == ActivityState.Started)).ToList();
                            if (updateItems.Any())
                            {
                                foreach (var item in updateItems)
                                {
                                    item.State = ActivityState.Underway;
                                    item.BytesTotal = activity.BytesTotal;
                                    item.BytesTransferred = activity.BytesTransferred;
                                }
                                return;
                            }
                        }
                        break;
                    //remove same in progress activities
                    case ActivityState.Aborted:
                        {
                            // After the underway entries are removed, execution falls through to
                            // the cleanup below and the aborted activity is added as a new entry.
                            var removeInProgress = ActivityHistoryList.Where(x => x.NodeId == activity.NodeId && x.Type == activity.Type && x.State == ActivityState.Underway).ToList();
                            if (removeInProgress.Any())
                            {
                                foreach (var item in removeInProgress)
                                {
                                    ActivityHistoryList.Remove(item);
                                }
                            }
                        }
                        break;
                }

                // Clears leftover non-underway entries for the same node and type, such as an
                // earlier Started or Aborted one, so only the incoming activity represents them.
                var deletedInProgress = ActivityHistoryList.Where(x => x.NodeId == activity.NodeId && x.Type == activity.Type && !(x.State == ActivityState.Underway)).ToArray();
                foreach (var item in deletedInProgress)
                {
                    ActivityHistoryList.Remove(item);
                }
            }

            // The list never grows past the limit, so equality is enough. For example, with 100
            // entries, index 99 is dropped and the new activity brings the count back to 100.
            // After sorting, the last entry is the oldest item that is not in progress, unless
            // every entry is in progress.
            if (ActivityHistoryList.Count == ActivityHistoryLimit)
            {
                ActivityHistoryList.RemoveAt(ActivityHistoryList.Count - 1);
            }
            activity.Date = DateTime.Now; // update the date to add to the history of activities based on the update from PRIVERIO, not start date
            ActivityHistoryList.Add(activity);

            // Runs after every add, because the new activity is appended at the end and must be
            // moved into date order.
            SortActivityList();
        }

        private void UpdateUploadingFilesStatus(ActivityHistory activity)
        {
            // Only Create activities affect uploads. An Underway event for an unknown node starts
            // tracking it, and an Aborted or Finished event stops tracking it.
            if (activity.Type == ActivityType.Create)
            {
                if (_uploadingFiles.Any(x => x == activity.NodeId))
                {
                    if (activity.State is ActivityState.Aborted or ActivityState.Finished)
                    {
                        _uploadingFiles.Remove(activity.NodeId);
                    }
                } 
                else
                {
                    if (activity.State is ActivityState.Started or ActivityState.Underway)
                    {
                        _uploadingFiles.Add(activity.NodeId);
                    }
                }
                // Refreshes the panel for every Create activity, even when the uploading set did
                // not change.
                UpdateDriveStatusPanel();
            }
        }

        private void SortActivityList()
        {
            // Sorts newest first. FindAll and InsertRange keep this order, so in-progress items
            // end up first, still ordered by date among themselves.
            List<ActivityHistory> sortedForMovingItemsToTheTop = 
                ActivityHistoryList.OrderByDescending(activity => activity.Date).ToList();
            MoveItemsByTypeToTop(sortedForMovingItemsToTheTop);
            // rewrite observable collection with sorted list
            ActivityHistoryList.Clear();
            foreach (ActivityHistory activity in sortedForMovingItemsToTheTop)
            {
                ActivityHistoryList.Add(activity);
            }
        }

        private static void MoveItemsByTypeToTop(List<ActivityHistory> sortedList)
        {
            //Get all items of the specified type
            var inProgress = sortedList.FindAll(activity => activity.IsInProgress);
            //Remove them from the list
            sortedList.RemoveAll(activity => activity.IsInProgress);
            //Insert them at the top of the list
            sortedList.InsertRange(0, inProgress);
        }

        private string GetDriveLabelForDisplay()
        {
            // For example, Name "Team Docs" and DriveLetter "P" give "Team Docs (P:)", which is
            // passed through TruncateString with a limit of 20. An empty DriveLetter gives "" even
            // when Name is set.
            if (string.IsNullOrEmpty(DriveLetter) == false)
            {
                string driveLetter = GetDriveLetterForDisplay(DriveLetter);
                if (string.IsNullOrEmpty(Name)) { return driveLetter; }
                else { return TextHelpers.TruncateString(Name + " (" + driveLetter + ")", 20); }
            }
            return "";
        }

        private static string GetDriveLetterForDisplay(string DriveLetter)
        {
            // "P" becomes "P:", and "P:" is returned unchanged.
            if (DriveLetter.EndsWith(':') == false) { return DriveLetter + ":"; }
            else { return DriveLetter; }
        }

        private void UpdateDriveStatusPanel()
        {
            // Defaults are reset on each call, so each state method sets only what differs. The
            // error area stays Visible in every state except issues.
            DriveStatusWarningVisibility = Visibility.Collapsed;
            DriveStatusButtonVisibility = Visibility.Collapsed;
            DriveStatusErrorVisibility = Visibility.Visible;
            DriveAvailableOpacity = 1.0;

            if (IsDriveUnavailable)
            {
                SetDriveUnavailableState();
                return;
            }

            if (IsMounting)
            {
                SetMountingState();
                return;
            }

            // Counts every entry, including resolved conflicts, so a list that holds only resolved
            // conflicts still shows the issues state.
            if (Errors.Count > 0)
            {
                SetIssuesState();
                return;
            }

            if (_uploadingFiles.Count > 0)
            {
                SetUploadingState();
                return;
            }

            SetUpToDateState();
        }

        private void SetDriveUnavailableState()
        {
            // This is the only state that lowers DriveAvailableOpacity.
            DriveAvailableOpacity = 0.5;
            DriveStatusText = Resource.DriveInfo_DriveUnavailable;
            DriveStatusIcon = "/Resources/Images/DriveView/error_icon.png";
        }

        private void SetMountingState()
        {
            DriveStatusText = Resource.DriveInfo_Mounting;
            DriveStatusIcon = "/Resources/Images/loading_icon.png";
        }

        private void SetIssuesState()
        {
            // Only unresolved conflicts count as conflicts, and every other entry, including
            // resolved conflicts, counts as an error. For example, one mapping error, one
            // unresolved conflict and one resolved conflict give conflictCount 1 and errorCount 2.
            int conflictCount = Errors.ToList().Where(x => x.ErrorType == DriveErrorType.Conflict && x.IsResolved == false).Count();
            int errorCount = Errors.Count - conflictCount;

            DriveStatusWarningVisibility = conflictCount > 0 ? Visibility.Visible : Visibility.Collapsed;
            // When a count is zero, its text is not set and keeps whatever value it held before;
            // only the matching visibility is collapsed.
            if (conflictCount > 0) DriveStatusWarningText = conflictCount > 1 ? string.Format(Resource.AppStatus_ConflictsCount, conflictCount) : Resource.AppStatus_1Conflict;

            DriveStatusErrorVisibility = errorCount > 0 ? Visibility.Visible : Visibility.Collapsed;
            if (errorCount > 0) DriveStatusText = errorCount > 1 ? string.Format(Resource.AppStatus_ErrorsCount, errorCount) : Resource.AppStatus_1Error;

            DriveStatusButtonVisibility = Visibility.Visible;
            DriveStatusIcon = "/Resources/Images/DriveView/error_icon.png";
        }

        private void SetUploadingState()
        {
            // Exactly one file uses the single-file text; any larger count is formatted into the
            // plural text.
            DriveStatusText = _uploadingFiles.Count > 1 ? string.Format(Resource.AppStatus_Uploading, _uploadingFiles.Count) : Resource.AppStatus_Uploading1File;
            DriveStatusIcon = "/Resources/Images/DriveView/uploading_icon.png";
        }

        private void SetUpToDateState()
        {
            DriveStatusText = Resource.AppStatus_UpToDate;
            DriveStatusIcon = "/Resources/Images/DriveView/uptodate_icon.png";
        }

        /// <summary>
        /// Generated hook that runs when a new list is assigned through the Errors setter, so the
        /// panel reflects the replaced list.
        /// </summary>
        partial void OnErrorsChanged(List<DriveErrorUI> value)
        {
            UpdateDriveStatusPanel();
        }
    }
}
