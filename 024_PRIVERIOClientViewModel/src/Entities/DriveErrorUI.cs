/*
 * Holds one drive or sync issue as a bindable object and turns its raw data into display text,
 * icons and flags. ErrorType picks the title and main message. The local and remote NodeType pair
 * picks the name-clash wording and icons. Path properties are cut to fixed widths through
 * TextHelpers. Fields marked ObservableProperty get generated properties that raise change
 * notifications, and changing ErrorType also raises one for ErrorMessage. Reading ErrorMessage is
 * also what sets MoveErrorText and MoveErrorMessageVisibility, so those two only change after
 * ErrorMessage has been read. IssuesCountChangedMessage carries a single bool through the toolkit
 * messenger.
 */
using System;
using System.Windows;
using System.IO;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace PRIVERIO.Client.ViewModel.Entities
{
    /// <summary>
    /// Values are grouped by the members below: IsSyncError covers the three SyncError values and
    /// the three Move values, and Title and ErrorMessage switch on it. Undefined is the first
    /// member and so the default, which makes a fresh instance show an empty ErrorMessage.
    /// </summary>
    public enum DriveErrorType
    {
        Undefined,
        Conflict,
        MappingError,
        Forbidden,
        NetworkError,
        ProviderError,
        DriveError,
        SyncError,
        DriveInUseNonPRIVERIO,
        OutOfDriveLetters,
        MoveFileNotFound,
        MovePathNotFound,
        MoveError,
        SyncError_Locked,
        SyncError_Forbidden
    }

    public partial class DriveErrorUI : ObservableObject
    {
        /// <summary>
        /// The source generator builds a public IsResolved property from this field, and that
        /// property raises PropertyChanged when its value changes.
        /// </summary>
        [ObservableProperty]
        private bool isResolved;
        /// <summary>
        /// Assign through the generated ErrorType property and not this public field: only the
        /// property raises notifications and calls OnErrorTypeChanged.
        /// </summary>
        [ObservableProperty]
        public DriveErrorType errorType;
        [ObservableProperty]
        private string moveErrorText;
        /// <summary>
        /// Starts Collapsed and is set back to Collapsed at the start of every ErrorMessage read,
        /// so it is Visible only while the type is one of the three Move values.
        /// </summary>
        [ObservableProperty]
        private Visibility moveErrorMessageVisibility = Visibility.Collapsed;
        /// <summary>
        /// Both flags start true, so a new issue counts as having a valid path and being retryable
        /// until told otherwise.
        /// </summary>
        private bool pathIsValid = true;
        private bool canRetry = true;

        /// <summary>
        /// ErrorMessage is computed from ErrorType and has no field of its own, so the view is told
        /// to read it again here; that read also refreshes the move text and its visibility.
        /// </summary>
        partial void OnErrorTypeChanged(DriveErrorType value)
        {
            OnPropertyChanged("ErrorMessage");
        }

        /// <summary>
        /// In this file it is read only by ToString.
        /// </summary>
        public PRIVERIO.Client.Common.Enums.SyncConflictType ConflictType { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// OriginLocalPath and NewLocalPath feed the path-not-found message, the conflict text and
        /// the local name and folder shown in the view.
        /// </summary>
        public string OriginLocalPath { get; set; }
        public string LocalId { get; set; }
        public string NewLocalPath { get; set; }
        /// <summary>
        /// Either passed to GetRemotePathIsUnknown before it is shown, or passed straight to
        /// GetFileName.
        /// </summary>
        public string ConflictingRemotePath { get; set; }
        public string RemoteId { get; set; }
        public string EndpointId { get; set; }
        public string DriveLetter { get; set; }
        public string OrphanedErrorId { get; set; }
        /// <summary>
        /// True for SyncError, SyncError_Forbidden, SyncError_Locked, MoveError, MoveFileNotFound
        /// and MovePathNotFound; false for every other type, including Conflict and Forbidden.
        /// </summary>
        public bool IsSyncError
        {
            get
            {
                if (DriveErrorType.SyncError == ErrorType || DriveErrorType.SyncError_Forbidden == ErrorType || DriveErrorType.SyncError_Locked == ErrorType
                    || DriveErrorType.MoveError == ErrorType || DriveErrorType.MoveFileNotFound == ErrorType || DriveErrorType.MovePathNotFound == ErrorType)
                {
                    return true;
                }

                return false;
            }
        }
        public PRIVERIO.Client.Common.Enums.NodeType LocalNodeType { get; set; }
        public PRIVERIO.Client.Common.Enums.NodeType RemoteNodeType { get; set; }
        /// <summary>
        /// Sync errors other than Locked: SyncError_Forbidden gives true, SyncError_Locked gives
        /// false, and Conflict gives false because it is not a sync error.
        /// </summary>
        public bool IsMoveButtonVisible
        {
            get
            {
                return (IsSyncError && DriveErrorType.SyncError_Locked != ErrorType);
            }
        }
        /// <summary>
        /// Only the drive-level Forbidden type counts here; SyncError_Forbidden gives false.
        /// </summary>
        public bool IsForbidden
        {
            get
            {
                return (ErrorType == DriveErrorType.Forbidden);
            }
        }
        /// <summary>
        /// The setter always raises a notification for ConflictPathNotFoundMessage as well, so the
        /// view reads that message again and it checks the disk afresh.
        /// </summary>
        public bool PathIsValid
        {
            get
            {
                return pathIsValid;
            }
            set
            {
                pathIsValid = value;
                OnPropertyChanged("PathIsValid");
                OnPropertyChanged("ConflictPathNotFoundMessage");
            }
        }
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value does not change.
        /// </summary>
        public bool CanRetry
        {
            get
            {
                return canRetry;
            }
            set
            {
                canRetry = value;
                OnPropertyChanged("CanRetry");
            }
        }

        /// <summary>
        /// Checks the disk each time it is called. File.Exists returns false for a missing, null or
        /// directory path. If both paths are missing, each is cut to 39 characters and the two are
        /// joined with the localized "and" text, keeping about the 78-character width of the
        /// single-path case. If only the origin is missing, the origin is shown at 78. In every
        /// other case NewLocalPath is shown, even when both files exist.
        /// </summary>
        private string getConflictPathNotFoundMessage()
        {
            if (!File.Exists(OriginLocalPath) && !File.Exists(NewLocalPath))
            {
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(OriginLocalPath, 39) + Languages.Resource.IssueResolver_And +
                    PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(NewLocalPath, 39);
            }
            else if (!File.Exists(OriginLocalPath))
            {
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(OriginLocalPath, 78);
            }
            else
            {
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(NewLocalPath, 78);
            }

        }

        /*++++++++++++++ VIEW TEXT & SIZE ++++++++++++++*/
        public string DriveLetterTitle
        {
            get
            {
                // For example "E" becomes "E:\"; a null or empty letter shows the localized
                // Unknown text.
                if (!string.IsNullOrEmpty(DriveLetter))
                {
                    return DriveLetter + ":" + "\\";
                }
                else
                {
                    return Languages.Resource.IssueResolver_Unknown;
                }
            }
        }

        public string Title
        {
            get
            {
                // Only the three SyncError values have their own titles; the Move types and all
                // drive-level types fall back to the generic error title.
                switch (ErrorType)
                {
                    case DriveErrorType.SyncError:
                        return Languages.Resource.IssueResolver_SyncErrorTitle;

                    case DriveErrorType.SyncError_Locked:
                        return Languages.Resource.IssueResolver_SyncErrorLockedTitle;

                    case DriveErrorType.SyncError_Forbidden:
                        return Languages.Resource.IssueResolver_SyncErrorForbiddenTitle;

                    default:
                        return Languages.Resource.IssueResolver_Error;
                }
            }
        }

        /// <summary>
        /// The first three branches test exact File/Directory pairs, so the else branch takes local
        /// Directory with remote File and also any pair that involves another NodeType value.
        /// </summary>
        public string TitleText
        {
            get
            {
                var text = "";
                if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.File)
                {
                    text = Languages.Resource.IssueResolver_NameClash_Title_FileFile;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_NameClash_Title_FileFolder;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_NameClash_Title_FolderFolder;
                }
                else
                {
                    text = Languages.Resource.IssueResolver_NameClash_Title_FolderFile;
                }
                return text;
            }

        }
        /// <summary>
        /// Uses the same branch order as TitleText, so the title and message always come from the
        /// same pair.
        /// </summary>
        public string MessageText
        {
            get
            {
                var text = "";
                if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.File)
                {
                    text = Languages.Resource.IssueResolver_NameClash_Message_FileFile;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_NameClash_Message_FileFolder;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_NameClash_Message_FolderFolder;
                }
                else
                {
                    text = Languages.Resource.IssueResolver_NameClash_Message_FolderFile;
                }
                return text;
            }
        }
        /// <summary>
        /// Only the local side decides the result: local File with a remote File or Directory gives
        /// the file wording, and every other pair gives the folder wording.
        /// </summary>
        public string OptionOneText
        {
            get
            {
                var text = "";
                if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.File)
                {
                    text = Languages.Resource.IssueResolver_KeepLocalFileName;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_KeepLocalFileName;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_KeepLocalFolder;
                }
                else
                {
                    text = Languages.Resource.IssueResolver_KeepLocalFolder;
                }
                return text;
            }
        }
        /// <summary>
        /// Same split as OptionOneText, so the keep option and the rename option always name the
        /// same kind of item.
        /// </summary>
        public string OptionTwoText
        {
            get
            {
                var text = "";
                if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.File)
                {
                    text = Languages.Resource.IssueResolver_RenameLocalFile;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_RenameLocalFile;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_RenameLocalFolder;
                }
                else
                {
                    text = Languages.Resource.IssueResolver_RenameLocalFolder;
                }
                return text;
            }
        }
        /// <summary>
        /// Branches match OptionOneText, so this tooltip describes the first option.
        /// </summary>
        public string OptionOneTooltipText
        {
            get
            {
                var text = "";
                if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.File)
                {
                    text = Languages.Resource.IssueResolver_Tooltip_RetainFile;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_Tooltip_RetainFile;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_Tooltip_RetainFolder;
                }
                else
                {
                    text = Languages.Resource.IssueResolver_Tooltip_RetainFolder;
                }
                return text;
            }
        }
        /// <summary>
        /// Branches match OptionTwoText, so this tooltip describes the rename option.
        /// </summary>
        public string OptionTwoTooltipText
        {
            get
            {
                var text = "";
                if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.File)
                {
                    text = Languages.Resource.IssueResolver_Tooltip_RenameFile;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.File
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_Tooltip_RenameFile;
                }
                else if (LocalNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory
                    && RemoteNodeType == PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    text = Languages.Resource.IssueResolver_Tooltip_RenameFolder;
                }
                else
                {
                    text = Languages.Resource.IssueResolver_Tooltip_RenameFolder;
                }
                return text;
            }
        }
        /// <summary>
        /// Tests only for Directory, so any node type that is not a directory gets the file icon,
        /// while the text properties above test File explicitly.
        /// </summary>
        public string LocalIcon
        {
            get
            {
                if (LocalNodeType != PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    return "/Resources/Images/conflict_fileicon.png";
                }
                else
                {
                    return "/Resources/Images/conflict_foldericon.png";
                }
            }
        }
        public string RemoteIcon
        {
            get
            {
                if (RemoteNodeType != PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    return "/Resources/Images/conflict_fileicon.png";
                }
                else
                {
                    return "/Resources/Images/conflict_foldericon.png";
                }
            }
        }

        /// <summary>
        /// This getter has side effects. It first hides the move message, then for the three Move
        /// types shows it again and sets MoveErrorText; for other types MoveErrorText keeps its old
        /// value but stays hidden. Because OnErrorTypeChanged raises a notification for this
        /// property, a bound view reads it and so keeps the move fields in step with ErrorType.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                MoveErrorMessageVisibility = Visibility.Collapsed;
                switch (ErrorType)
                {
                    case DriveErrorType.Undefined:
                        {
                            return "";
                        }
                    case DriveErrorType.MoveFileNotFound:
                        {
                            MoveErrorMessageVisibility = Visibility.Visible;
                            MoveErrorText = Languages.Resource.Error_MoveFileNotFound;
                            // string.Format with no arguments returns the resource text as it is,
                            // as long as that text has no placeholders; the three Move types share
                            // the general sync message and differ only in MoveErrorText.
                            return string.Format(Languages.Resource.IssueResolver_SyncErrorMessage);
                        }
                    case DriveErrorType.MovePathNotFound:
                        {
                            MoveErrorMessageVisibility = Visibility.Visible;
                            MoveErrorText = Languages.Resource.Error_MoveFilePathNotFound;
                            return string.Format(Languages.Resource.IssueResolver_SyncErrorMessage);
                        }
                    case DriveErrorType.MoveError:
                        {
                            MoveErrorMessageVisibility = Visibility.Visible;
                            MoveErrorText = Languages.Resource.Error_MoveFile;
                            return string.Format(Languages.Resource.IssueResolver_SyncErrorMessage);
                        }
                    case DriveErrorType.DriveInUseNonPRIVERIO:
                        {
                            // FileName is the format argument here; for drive errors it holds
                            // whatever name the caller stored.
                            return string.Format(Languages.Resource.DriveInfo_DriveInUse, FileName);
                        }
                    case DriveErrorType.OutOfDriveLetters:
                        {
                            return string.Format(Languages.Resource.DriveInfo_OutOfLetters, FileName);
                        }
                    case DriveErrorType.SyncError:
                        {
                            return Languages.Resource.IssueResolver_SyncErrorMessage;
                        }
                    case DriveErrorType.SyncError_Forbidden:
                        {
                            return Languages.Resource.IssueResolver_SyncErrorForbiddenMessage;
                        }
                    case DriveErrorType.SyncError_Locked:
                        {
                            return Languages.Resource.IssueResolver_SyncErrorLockedMessage;
                        }
                    // Covers Conflict, MappingError, Forbidden, NetworkError, ProviderError and
                    // DriveError, each shown as a file error built from FileName.
                    default:
                        return string.Format(Languages.Resource.DriveInfo_FileError, FileName);
                }
            }
        }
        public string TitleNameText
        {
            get
            {
                // Cut to 95 characters for the title line; the exact result for long or null names
                // depends on TruncateString.
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(FileName, 95);
            }
        }
        public string ConflictMessage
        {
            get
            {
                // Uses the same 78-character width as the single-path case of the path-not-found
                // message.
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(OriginLocalPath, 78);
            }
        }
        public string ConflictPathNotFoundMessage
        {
            get
            {
                // Not cached: every read runs File.Exists again.
                return getConflictPathNotFoundMessage();
            }
        }
        public string FilterPath
        {
            get
            {
                // Conflicts are keyed by their origin path, and every other type by FileName.
                if (ErrorType != DriveErrorType.Conflict)
                    return FileName;
                else
                    return OriginLocalPath;
            }
        }
        public Guid ErrorID { get; set; }
        /// <summary>
        /// Shows the parent folder of the remote path, or Unknown when TextHelpers reports that
        /// path as unknown.
        /// </summary>
        public string RemoteFilePath
        {
            get
            {
                if (!PRIVERIO.Client.DomainModel.Helpers.TextHelpers.GetRemotePathIsUnknown(ConflictingRemotePath))
                {
                    return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.GetRemoteParentPath(ConflictingRemotePath);
                }
                else
                {
                    return Languages.Resource.IssueResolver_Unknown;
                }
            }
        }
        public string LocalFilePath
        {
            get
            {
                // Gets the parent of NewLocalPath and falls back to Unknown when that parent is
                // null or empty.
                if (!string.IsNullOrEmpty(PRIVERIO.Client.DomainModel.Helpers.TextHelpers.GetLocalParentPath(NewLocalPath)))
                {
                    return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.GetLocalParentPath(NewLocalPath);
                }
                else
                {
                    return Languages.Resource.IssueResolver_Unknown;
                }
            }
        }
        public string RemoteFileName
        {
            get
            {
                // The remote, local and original names are each taken from their own path, so they
                // differ after a rename or move.
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.GetFileName(ConflictingRemotePath);
            }
        }
        public string LocalFileName
        {
            get
            {
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.GetFileName(NewLocalPath);
            }
        }
        public string OriginalFileName
        {
            get
            {
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.GetFileName(OriginLocalPath);
            }
        }
        public string LocalPathText
        {
            get
            {
                // 80 characters for the local path, against 85 for the online path and the names
                // below.
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(NewLocalPath, 80);
            }
        }
        public string OnlinePathText
        {
            get
            {
                // Uses the same unknown test as RemoteFilePath, so the folder and the full path
                // both show Unknown together.
                if (!PRIVERIO.Client.DomainModel.Helpers.TextHelpers.GetRemotePathIsUnknown(ConflictingRemotePath))
                {
                    return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(ConflictingRemotePath, 85);
                }
                else
                {
                    return Languages.Resource.IssueResolver_Unknown;
                }
            }
        }
        public string LocalFileNameText
        {
            get
            {
                // Truncates the derived name, not the path, so a long folder part never uses up
                // the width.
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(LocalFileName, 85);
            }
        }
        public string RemoteFileNameText
        {
            get
            {
                return PRIVERIO.Client.DomainModel.Helpers.TextHelpers.TruncateString(RemoteFileName, 85);
            }
        }
        public string LocalFileTypeText
        {
            get
            {
                // For example, a local Directory gives the folder word followed by the localized
                // local tag in brackets; any other node type gives the file word.
                if (LocalNodeType != PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    return Languages.Resource.IssueResolver_File + " (" + Languages.Resource.IssueResolver_TypeLocal + ")";
                }
                else
                {
                    return Languages.Resource.IssueResolver_Folder + " (" + Languages.Resource.IssueResolver_TypeLocal + ")";
                }
            }
        }
        public string OnlineFileTypeText
        {
            get
            {
                // Mirrors LocalFileTypeText, but tests RemoteNodeType and uses the online tag.
                if (RemoteNodeType != PRIVERIO.Client.Common.Enums.NodeType.Directory)
                {
                    return Languages.Resource.IssueResolver_File + " (" + Languages.Resource.IssueResolver_TypeOnline + ")";
                }
                else
                {
                    return Languages.Resource.IssueResolver_Folder + " (" + Languages.Resource.IssueResolver_TypeOnline + ")";
                }
            }
        }
        /*++++++++++++++ VIEW TEXT & SIZE ++++++++++++++*/

        /*++++++++++++++ LOGGING ++++++++++++++*/
        public override string ToString()
        {
            // The slot labelled LocalFilePath receives the parent folder of NewLocalPath, or the
            // Unknown text, and not NewLocalPath itself.
            return string.Format("Type: {0} Conflict Type: {1} DriveLetter: {2} ErrorID: {3} RemoteID: {4} EndpointId: {5} OrphanedErrorId: {6} ConflictingRemotePath: {7} LocalFilePath: {8} OriginLocalPath: {9} Local Node Type: {10} Remote Node Type: {11}",
                ErrorType.ToString(),
                ConflictType.ToString(),
                DriveLetter,
                ErrorID,
                RemoteId,
                EndpointId,
                OrphanedErrorId,
                ConflictingRemotePath,
                LocalFilePath,
                OriginLocalPath,
                LocalNodeType,
                RemoteNodeType);
        }
        /*++++++++++++++ LOGGING ++++++++++++++*/
    }

    /// <summary>
    /// The numbers are set explicitly, so each option keeps its integer value if the members are
    /// reordered.
    /// </summary>
    public enum ConflictResolutionType
    {
        KeepBoth = 0,
        KeepLocal = 1,
        KeepRemote = 2,
        Replace = 3
    }

    /// <summary>
    /// The bool given to the constructor becomes the message Value, which receivers read after the
    /// message is sent through the toolkit messenger.
    /// </summary>
    public class IssuesCountChangedMessage : ValueChangedMessage<bool>
    {
        public IssuesCountChangedMessage(bool isIncreased) : base(isIncreased) { }
    }
}
