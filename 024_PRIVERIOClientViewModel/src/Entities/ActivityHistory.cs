/*
 * Wraps one file activity (create, delete, rename, coauth, upload or download) as an observable
 * item and computes its display text, icon, opacity and progress from Type, State, FilePath and
 * the byte counters. Only BytesTransferred and PathIsValid raise change notifications, and each
 * one also raises them for the computed properties that read it. Type, State, FilePath, BytesTotal
 * and Date are plain properties, so changing them does not refresh any bound computed value until
 * one of those two changes.
 */
using System;
using PRIVERIO.Client.Common.Enums;
using CommunityToolkit.Mvvm.ComponentModel;

namespace PRIVERIO.Client.ViewModel.Entities
{
    public partial class ActivityHistory : ObservableObject
    {
        /// <summary>
        /// The toolkit source generator turns this field into a public BytesTransferred property
        /// whose setter calls OnBytesTransferredChanged below.
        /// </summary>
        [ObservableProperty]
        long bytesTransferred;

        public string FileName
        {
            get
            {
                // For "C:\docs\a.txt" the last backslash is at 7, so the result is "a.txt"; with
                // no backslash the index is -1 and the whole path comes back; a null path gives
                // null.
                var index = FilePath?.LastIndexOf('\\') ?? -1;
                return FilePath?.Substring(index + 1);
            }
        }

        public string FileFolder
        {
            get
            {
                // For "C:\docs\a.txt" this gives Substring(0, 7) = "C:\docs", without a trailing
                // separator.
                var index = FilePath?.LastIndexOf('\\') ?? -1;
                return FilePath?.Substring(0, index);
            }
        }

        public ActivityType Type { get; set; }

        public ActivityState State { get; set; }

        public string NodeId { get; set; }

        public string FilePath { get; set; }

        public long BytesTotal { get; set; }
        /// <summary>
        /// Defaults to true, so a new entry shows its normal icon and subtitle until it is marked
        /// invalid.
        /// </summary>
        bool pathIsValid = true;

        public bool PathIsValid 
        { 
            get => pathIsValid;
            // The computed properties that depend on this flag have no setters, so their
            // notifications are raised here; they fire on every set, even when the value is
            // unchanged.
            set 
            { 
                pathIsValid = value;
                OnPropertyChanged(nameof(PathIsValid));
                OnPropertyChanged(nameof(ImageSource));
                OnPropertyChanged(nameof(SubTitle));
                OnPropertyChanged(nameof(FolderVisibility));
            }
        }

        public bool IsInProgress
        {
            // Only transfers count; for example an Uploading entry in Started is in progress,
            // while the same entry in Aborted is not.
            get => (Type == ActivityType.Uploading || Type == ActivityType.Downloading) && (State == ActivityState.Underway || State == ActivityState.Started);
        }

        /// <summary>
        /// 512 of 2048 bytes gives 25; 1 of 3 gives 33.33, rounded to 33. A BytesTotal of zero or
        /// less returns 0 instead of dividing.
        /// </summary>
        public int ProgressPercent => BytesTotal > 0 ? (int)Math.Round(((double)BytesTransferred / (double)BytesTotal) * 100) : 0;

        public string ProgressText
        {
            get
            {
                // Any aborted entry that is not an upload, including a non-transfer type, gets the
                // downloading label followed by the failed text.
                if (State == ActivityState.Aborted)
                {
                    if (Type == ActivityType.Uploading)
                        return Languages.Resource.ActivityHistory_Uploading + " - " + Languages.Resource.Common_Failed;
                    return Languages.Resource.ActivityHistory_Downloading + " - " + Languages.Resource.Common_Failed;
                }
                // The resource string is used as a format string and receives ProgressPercent as
                // its argument.
                if (Type == ActivityType.Uploading)
                    return string.Format(Languages.Resource.ActivityHistory_Uploading, ProgressPercent);
                if (Type == ActivityType.Downloading)
                    return string.Format(Languages.Resource.ActivityHistory_Downloading, ProgressPercent);
                return "";
            }
        }

        public double Opacity
        {
            get
            { 
                // Deleted entries are drawn at half opacity unless they were aborted; every other
                // type is fully opaque.
                if (Type == ActivityType.Deleted)
                    return State == ActivityState.Aborted ? 1 : 0.5;
                return 1;
            }
        }

        public bool FolderVisibility
        {
            get
            {
                if (!PathIsValid)
                    return false;
                if (Type == ActivityType.Deleted)
                    return false;
                return true;
            }
        }

        public string ImageSource
        {
            get
            {
                // A missing path or an aborted state takes precedence over the type-specific icon.
                if (!PathIsValid || State == ActivityState.Aborted)
                    return "/Resources/Images/ActivityHistory/file_notfound.png";

                switch (Type)
                {
                    case ActivityType.Coauth:
                        return "/Resources/Images/ActivityHistory/file_coauth.png";
                    case ActivityType.Create:
                        return "/Resources/Images/ActivityHistory/file_done.png";
                    case ActivityType.Deleted:
                        return "/Resources/Images/ActivityHistory/file_empty.png";
                    case ActivityType.Uploading:
                        // A finished or not-yet-started upload shows the same done icon as a
                        // created file.
                        return IsInProgress ? "/Resources/Images/ActivityHistory/file_upload.png" : "/Resources/Images/ActivityHistory/file_done.png";
                    case ActivityType.Downloading:
                        return IsInProgress ? "/Resources/Images/ActivityHistory/file_download.png" : "/Resources/Images/ActivityHistory/file_done.png";
                    case ActivityType.Renamed:
                        return "/Resources/Images/ActivityHistory/file_done.png";
                    default: // Shouldnt be used
                        return "/Resources/Images/ActivityHistory/file_done.png";
                }
            }
        }

        public string SubTitle
        {
            get
            {
                // A missing path wins over the aborted state, so such an entry never shows a
                // failed subtitle.
                if (!PathIsValid)
                    return Languages.Resource.ActivityHistory_NotFound;

                if (State == ActivityState.Aborted)
                {
                    switch (Type)
                    {
                        case ActivityType.Coauth:
                            return Languages.Resource.ActivityHistory_Coauth + " - " + Languages.Resource.Common_Failed;
                        case ActivityType.Create:
                            return Languages.Resource.ActivityHistory_Created + " - " + Languages.Resource.Common_Failed;
                        case ActivityType.Deleted:
                            return Languages.Resource.ActivityHistory_Deleted + " - " + Languages.Resource.Common_Failed;
                        case ActivityType.Uploading:
                            return Languages.Resource.ActivityHistory_Uploaded + " - " + Languages.Resource.Common_Failed;
                        case ActivityType.Downloading:
                            return Languages.Resource.ActivityHistory_Downloaded + " - " + Languages.Resource.Common_Failed;
                        case ActivityType.Renamed:
                            return Languages.Resource.ActivityHistory_Renamed + " - " + Languages.Resource.Common_Failed;
                        default: // Shouldnt be used
                            return Languages.Resource.Common_Failed;
                    }
                }
                else
                {
                    switch (Type)
                    {
                        case ActivityType.Coauth:
                            return Languages.Resource.ActivityHistory_Coauth;
                        case ActivityType.Create:
                            return Languages.Resource.ActivityHistory_Created;
                        case ActivityType.Deleted:
                            return Languages.Resource.ActivityHistory_Deleted;
                        case ActivityType.Uploading:
                            return Languages.Resource.ActivityHistory_Uploaded;
                        case ActivityType.Downloading:
                            return Languages.Resource.ActivityHistory_Downloaded;
                        case ActivityType.Renamed:
                            return Languages.Resource.ActivityHistory_Renamed;
                        default: // Shouldnt be used
                            return "";
                    }
                }
            }
        }

        public DateTime Date { get; set; }

        /// <summary>
        /// In a custom format "/" is replaced by the current culture's date separator, so the
        /// output can differ between cultures.
        /// </summary>
        public string DateTitle => Date.ToString("dd/MM/yyyy HH:mm:ss");

        /// <summary>
        /// Called by the generated BytesTransferred setter after the value changes, so
        /// progress-bound views refresh while a transfer runs.
        /// </summary>
        partial void OnBytesTransferredChanged(long value)
        {
            OnPropertyChanged(nameof(ProgressText));
            OnPropertyChanged(nameof(ProgressPercent));
            OnPropertyChanged(nameof(IsInProgress));
            OnPropertyChanged(nameof(ImageSource));
        }
    }
}
