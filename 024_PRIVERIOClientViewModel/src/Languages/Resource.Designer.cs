namespace PRIVERIO.Client.ViewModel.Languages {
    /// <summary>
    ///    Represents a strongly typed resource class.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Returns the cached System.Resources.ResourceManager instance used by this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new System.Resources.ResourceManager("PRIVERIO.Client.ViewModel.Languages.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string About_ChangeLicenseKeyMessage {
            get {
                return ResourceManager.GetString("About_ChangeLicenseKeyMessage", resourceCulture);
            }
        }
        
        public static string About_GeneralSettings {
            get {
                return ResourceManager.GetString("About_GeneralSettings", resourceCulture);
            }
        }
        
        public static string About_Mapping {
            get {
                return ResourceManager.GetString("About_Mapping", resourceCulture);
            }
        }
        
        public static string About_Providers {
            get {
                return ResourceManager.GetString("About_Providers", resourceCulture);
            }
        }
        
        public static string About_UIPolicy {
            get {
                return ResourceManager.GetString("About_UIPolicy", resourceCulture);
            }
        }
        
        public static string Activity_TabTitle_Activity {
            get {
                return ResourceManager.GetString("Activity_TabTitle_Activity", resourceCulture);
            }
        }
        
        public static string ActivityHistory_Coauth {
            get {
                return ResourceManager.GetString("ActivityHistory_Coauth", resourceCulture);
            }
        }
        
        public static string ActivityHistory_Created {
            get {
                return ResourceManager.GetString("ActivityHistory_Created", resourceCulture);
            }
        }
        
        public static string ActivityHistory_Deleted {
            get {
                return ResourceManager.GetString("ActivityHistory_Deleted", resourceCulture);
            }
        }
        
        public static string ActivityHistory_Downloaded {
            get {
                return ResourceManager.GetString("ActivityHistory_Downloaded", resourceCulture);
            }
        }
        
        public static string ActivityHistory_Downloading {
            get {
                return ResourceManager.GetString("ActivityHistory_Downloading", resourceCulture);
            }
        }
        
        public static string ActivityHistory_NotFound {
            get {
                return ResourceManager.GetString("ActivityHistory_NotFound", resourceCulture);
            }
        }
        
        public static string ActivityHistory_Renamed {
            get {
                return ResourceManager.GetString("ActivityHistory_Renamed", resourceCulture);
            }
        }
        
        public static string ActivityHistory_Uploaded {
            get {
                return ResourceManager.GetString("ActivityHistory_Uploaded", resourceCulture);
            }
        }
        
        public static string ActivityHistory_Uploading {
            get {
                return ResourceManager.GetString("ActivityHistory_Uploading", resourceCulture);
            }
        }
        
        public static string App_ManWindow_Title {
            get {
                return ResourceManager.GetString("App_ManWindow_Title", resourceCulture);
            }
        }
        
        public static string App_Name {
            get {
                return ResourceManager.GetString("App_Name", resourceCulture);
            }
        }
        
        public static string App_ShutdownBlocked {
            get {
                return ResourceManager.GetString("App_ShutdownBlocked", resourceCulture);
            }
        }
        
        public static string AppStatus_1Conflict {
            get {
                return ResourceManager.GetString("AppStatus_1Conflict", resourceCulture);
            }
        }
        
        public static string AppStatus_1Error {
            get {
                return ResourceManager.GetString("AppStatus_1Error", resourceCulture);
            }
        }
        
        public static string AppStatus_1OrphanConflictError {
            get {
                return ResourceManager.GetString("AppStatus_1OrphanConflictError", resourceCulture);
            }
        }
        
        public static string AppStatus_1OrphanError {
            get {
                return ResourceManager.GetString("AppStatus_1OrphanError", resourceCulture);
            }
        }
        
        public static string AppStatus_ConflictsCount {
            get {
                return ResourceManager.GetString("AppStatus_ConflictsCount", resourceCulture);
            }
        }
        
        public static string AppStatus_DrivesUpToDate {
            get {
                return ResourceManager.GetString("AppStatus_DrivesUpToDate", resourceCulture);
            }
        }
        
        public static string AppStatus_ErrorsCount {
            get {
                return ResourceManager.GetString("AppStatus_ErrorsCount", resourceCulture);
            }
        }
        
        public static string AppStatus_OrphanConflictCount {
            get {
                return ResourceManager.GetString("AppStatus_OrphanConflictCount", resourceCulture);
            }
        }
        
        public static string AppStatus_OrphanCount {
            get {
                return ResourceManager.GetString("AppStatus_OrphanCount", resourceCulture);
            }
        }
        
        public static string AppStatus_Pause1Hour {
            get {
                return ResourceManager.GetString("AppStatus_Pause1Hour", resourceCulture);
            }
        }
        
        public static string AppStatus_PauseHours {
            get {
                return ResourceManager.GetString("AppStatus_PauseHours", resourceCulture);
            }
        }
        
        public static string AppStatus_PauseMinutes {
            get {
                return ResourceManager.GetString("AppStatus_PauseMinutes", resourceCulture);
            }
        }
        
        public static string AppStatus_Uploading {
            get {
                return ResourceManager.GetString("AppStatus_Uploading", resourceCulture);
            }
        }
        
        public static string AppStatus_Uploading1File {
            get {
                return ResourceManager.GetString("AppStatus_Uploading1File", resourceCulture);
            }
        }
        
        public static string AppStatus_UpToDate {
            get {
                return ResourceManager.GetString("AppStatus_UpToDate", resourceCulture);
            }
        }
        
        public static string AskUser_DeleteLogs {
            get {
                return ResourceManager.GetString("AskUser_DeleteLogs", resourceCulture);
            }
        }
        
        public static string AuthErrorButton {
            get {
                return ResourceManager.GetString("AuthErrorButton", resourceCulture);
            }
        }
        
        public static string AuthErrorDifferentLogin {
            get {
                return ResourceManager.GetString("AuthErrorDifferentLogin", resourceCulture);
            }
        }
        
        public static string AuthErrorDifferentUserMessage {
            get {
                return ResourceManager.GetString("AuthErrorDifferentUserMessage", resourceCulture);
            }
        }
        
        public static string AuthErrorMessage {
            get {
                return ResourceManager.GetString("AuthErrorMessage", resourceCulture);
            }
        }
        
        public static string AuthErrorTitle {
            get {
                return ResourceManager.GetString("AuthErrorTitle", resourceCulture);
            }
        }
        
        public static string AuthErrorTryAgainButton {
            get {
                return ResourceManager.GetString("AuthErrorTryAgainButton", resourceCulture);
            }
        }
        
        public static string Common_Cancel {
            get {
                return ResourceManager.GetString("Common_Cancel", resourceCulture);
            }
        }
        
        public static string Common_Close {
            get {
                return ResourceManager.GetString("Common_Close", resourceCulture);
            }
        }
        
        public static string Common_Exit {
            get {
                return ResourceManager.GetString("Common_Exit", resourceCulture);
            }
        }
        
        public static string Common_Failed {
            get {
                return ResourceManager.GetString("Common_Failed", resourceCulture);
            }
        }
        
        public static string Common_Next {
            get {
                return ResourceManager.GetString("Common_Next", resourceCulture);
            }
        }
        
        public static string Common_No {
            get {
                return ResourceManager.GetString("Common_No", resourceCulture);
            }
        }
        
        public static string Common_OK {
            get {
                return ResourceManager.GetString("Common_OK", resourceCulture);
            }
        }
        
        public static string Common_ProductName {
            get {
                return ResourceManager.GetString("Common_ProductName", resourceCulture);
            }
        }
        
        public static string Common_Required {
            get {
                return ResourceManager.GetString("Common_Required", resourceCulture);
            }
        }
        
        public static string Common_Version {
            get {
                return ResourceManager.GetString("Common_Version", resourceCulture);
            }
        }
        
        public static string Common_Yes {
            get {
                return ResourceManager.GetString("Common_Yes", resourceCulture);
            }
        }
        
        public static string Confirm_Button {
            get {
                return ResourceManager.GetString("Confirm_Button", resourceCulture);
            }
        }
        
        public static string DriveInfo_1Conflict {
            get {
                return ResourceManager.GetString("DriveInfo_1Conflict", resourceCulture);
            }
        }
        
        public static string DriveInfo_1Error {
            get {
                return ResourceManager.GetString("DriveInfo_1Error", resourceCulture);
            }
        }
        
        public static string DriveInfo_Conflicts {
            get {
                return ResourceManager.GetString("DriveInfo_Conflicts", resourceCulture);
            }
        }
        
        public static string DriveInfo_DriveInUse {
            get {
                return ResourceManager.GetString("DriveInfo_DriveInUse", resourceCulture);
            }
        }
        
        public static string DriveInfo_DriveUnavailable {
            get {
                return ResourceManager.GetString("DriveInfo_DriveUnavailable", resourceCulture);
            }
        }
        
        public static string DriveInfo_Errors {
            get {
                return ResourceManager.GetString("DriveInfo_Errors", resourceCulture);
            }
        }
        
        public static string DriveInfo_FileConflict {
            get {
                return ResourceManager.GetString("DriveInfo_FileConflict", resourceCulture);
            }
        }
        
        public static string DriveInfo_FileConflictPathNotFound {
            get {
                return ResourceManager.GetString("DriveInfo_FileConflictPathNotFound", resourceCulture);
            }
        }
        
        public static string DriveInfo_FileError {
            get {
                return ResourceManager.GetString("DriveInfo_FileError", resourceCulture);
            }
        }
        
        public static string DriveInfo_FolderConflict {
            get {
                return ResourceManager.GetString("DriveInfo_FolderConflict", resourceCulture);
            }
        }
        
        public static string DriveInfo_FolderConflictPathNotFound {
            get {
                return ResourceManager.GetString("DriveInfo_FolderConflictPathNotFound", resourceCulture);
            }
        }
        
        public static string DriveInfo_Mounting {
            get {
                return ResourceManager.GetString("DriveInfo_Mounting", resourceCulture);
            }
        }
        
        public static string DriveInfo_OutOfLetters {
            get {
                return ResourceManager.GetString("DriveInfo_OutOfLetters", resourceCulture);
            }
        }
        
        public static string DriveView_InvalidConfig {
            get {
                return ResourceManager.GetString("DriveView_InvalidConfig", resourceCulture);
            }
        }
        
        public static string DriveView_IssuesCount {
            get {
                return ResourceManager.GetString("DriveView_IssuesCount", resourceCulture);
            }
        }
        
        public static string DriveView_LicenceExpired {
            get {
                return ResourceManager.GetString("DriveView_LicenceExpired", resourceCulture);
            }
        }
        
        public static string DriveView_StatusAvailable {
            get {
                return ResourceManager.GetString("DriveView_StatusAvailable", resourceCulture);
            }
        }
        
        public static string DriveView_ViewTitle {
            get {
                return ResourceManager.GetString("DriveView_ViewTitle", resourceCulture);
            }
        }
        
        public static string Error_MoveFile {
            get {
                return ResourceManager.GetString("Error_MoveFile", resourceCulture);
            }
        }
        
        public static string Error_MoveFileNotFound {
            get {
                return ResourceManager.GetString("Error_MoveFileNotFound", resourceCulture);
            }
        }
        
        public static string Error_MoveFilePathNotFound {
            get {
                return ResourceManager.GetString("Error_MoveFilePathNotFound", resourceCulture);
            }
        }
        
        public static string FileSystemReply_AccessDenied {
            get {
                return ResourceManager.GetString("FileSystemReply_AccessDenied", resourceCulture);
            }
        }
        
        public static string FileSystemReply_CriticalError {
            get {
                return ResourceManager.GetString("FileSystemReply_CriticalError", resourceCulture);
            }
        }
        
        public static string FileSystemReply_NotFound {
            get {
                return ResourceManager.GetString("FileSystemReply_NotFound", resourceCulture);
            }
        }
        
        public static string FileSystemReply_PathNotFound {
            get {
                return ResourceManager.GetString("FileSystemReply_PathNotFound", resourceCulture);
            }
        }
        
        public static string FileSystemReply_UnknownError {
            get {
                return ResourceManager.GetString("FileSystemReply_UnknownError", resourceCulture);
            }
        }
        
        public static string FileSystemReplyAccessDeniedDel {
            get {
                return ResourceManager.GetString("FileSystemReplyAccessDeniedDel", resourceCulture);
            }
        }
        
        public static string FileSystemReplyAccessDeniedMove {
            get {
                return ResourceManager.GetString("FileSystemReplyAccessDeniedMove", resourceCulture);
            }
        }
        
        public static string FileSystemReplyAccessDeniedTitle {
            get {
                return ResourceManager.GetString("FileSystemReplyAccessDeniedTitle", resourceCulture);
            }
        }
        
        public static string FileSystemReplyCriticalErrorDecription {
            get {
                return ResourceManager.GetString("FileSystemReplyCriticalErrorDecription", resourceCulture);
            }
        }
        
        public static string FileSystemReplyCriticalErrorTitle {
            get {
                return ResourceManager.GetString("FileSystemReplyCriticalErrorTitle", resourceCulture);
            }
        }
        
        public static string FileSystemReplyNotFoundDescriptionLocal {
            get {
                return ResourceManager.GetString("FileSystemReplyNotFoundDescriptionLocal", resourceCulture);
            }
        }
        
        public static string FileSystemReplyNotFoundDescriptionRemote {
            get {
                return ResourceManager.GetString("FileSystemReplyNotFoundDescriptionRemote", resourceCulture);
            }
        }
        
        public static string FileSystemReplyNotFoundTitle {
            get {
                return ResourceManager.GetString("FileSystemReplyNotFoundTitle", resourceCulture);
            }
        }
        
        public static string FileSystemReplyPathNotFoundDescription {
            get {
                return ResourceManager.GetString("FileSystemReplyPathNotFoundDescription", resourceCulture);
            }
        }
        
        public static string FileSystemReplyPathNotFoundTitle {
            get {
                return ResourceManager.GetString("FileSystemReplyPathNotFoundTitle", resourceCulture);
            }
        }
        
        public static string FileSystemReplyUnknownErrorDescription {
            get {
                return ResourceManager.GetString("FileSystemReplyUnknownErrorDescription", resourceCulture);
            }
        }
        
        public static string FileSystemReplyUnknownErrorTitle {
            get {
                return ResourceManager.GetString("FileSystemReplyUnknownErrorTitle", resourceCulture);
            }
        }
        
        public static string Form_About_Cancel {
            get {
                return ResourceManager.GetString("Form_About_Cancel", resourceCulture);
            }
        }
        
        public static string Form_About_Copyright {
            get {
                return ResourceManager.GetString("Form_About_Copyright", resourceCulture);
            }
        }
        
        public static string Form_About_Editkey {
            get {
                return ResourceManager.GetString("Form_About_Editkey", resourceCulture);
            }
        }
        
        public static string Form_About_Licencekey {
            get {
                return ResourceManager.GetString("Form_About_Licencekey", resourceCulture);
            }
        }
        
        public static string Form_About_OfflineText {
            get {
                return ResourceManager.GetString("Form_About_OfflineText", resourceCulture);
            }
        }
        
        public static string Form_About_PanelAbout {
            get {
                return ResourceManager.GetString("Form_About_PanelAbout", resourceCulture);
            }
        }
        
        public static string Form_About_PanelDetails {
            get {
                return ResourceManager.GetString("Form_About_PanelDetails", resourceCulture);
            }
        }
        
        public static string Form_About_PanelIssues {
            get {
                return ResourceManager.GetString("Form_About_PanelIssues", resourceCulture);
            }
        }
        
        public static string Form_About_PanelPolicies {
            get {
                return ResourceManager.GetString("Form_About_PanelPolicies", resourceCulture);
            }
        }
        
        public static string Form_About_Save {
            get {
                return ResourceManager.GetString("Form_About_Save", resourceCulture);
            }
        }
        
        public static string Form_About_Title {
            get {
                return ResourceManager.GetString("Form_About_Title", resourceCulture);
            }
        }
        
        public static string Form_Activities_NoActivity {
            get {
                return ResourceManager.GetString("Form_Activities_NoActivity", resourceCulture);
            }
        }
        
        public static string Form_Activities_Title {
            get {
                return ResourceManager.GetString("Form_Activities_Title", resourceCulture);
            }
        }
        
        public static string Form_AuthenticateTitle {
            get {
                return ResourceManager.GetString("Form_AuthenticateTitle", resourceCulture);
            }
        }
        
        public static string Form_Exit_Msg {
            get {
                return ResourceManager.GetString("Form_Exit_Msg", resourceCulture);
            }
        }
        
        public static string Form_Exit_MsgConfirm {
            get {
                return ResourceManager.GetString("Form_Exit_MsgConfirm", resourceCulture);
            }
        }
        
        public static string Form_Exit_Title {
            get {
                return ResourceManager.GetString("Form_Exit_Title", resourceCulture);
            }
        }
        
        public static string Form_Issues_Title {
            get {
                return ResourceManager.GetString("Form_Issues_Title", resourceCulture);
            }
        }
        
        public static string Form_SignIn_Email {
            get {
                return ResourceManager.GetString("Form_SignIn_Email", resourceCulture);
            }
        }
        
        public static string Form_SignIn_Label {
            get {
                return ResourceManager.GetString("Form_SignIn_Label", resourceCulture);
            }
        }
        
        public static string Form_SignIn_Title {
            get {
                return ResourceManager.GetString("Form_SignIn_Title", resourceCulture);
            }
        }
        
        public static string Form_UploadFullState_Title {
            get {
                return ResourceManager.GetString("Form_UploadFullState_Title", resourceCulture);
            }
        }
        
        public static string Form_UploadMinimalState_Title {
            get {
                return ResourceManager.GetString("Form_UploadMinimalState_Title", resourceCulture);
            }
        }
        
        public static string From_About_EmailInvalid {
            get {
                return ResourceManager.GetString("From_About_EmailInvalid", resourceCulture);
            }
        }
        
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        public static string InvalidConfig_Title {
            get {
                return ResourceManager.GetString("InvalidConfig_Title", resourceCulture);
            }
        }
        
        public static string IssueResolver_1Issue {
            get {
                return ResourceManager.GetString("IssueResolver_1Issue", resourceCulture);
            }
        }
        
        public static string IssueResolver_And {
            get {
                return ResourceManager.GetString("IssueResolver_And", resourceCulture);
            }
        }
        
        public static string IssueResolver_ConfirmDeleteLocalFolderWithChildren {
            get {
                return ResourceManager.GetString("IssueResolver_ConfirmDeleteLocalFolderWithChildren", resourceCulture);
            }
        }
        
        public static string IssueResolver_ConfirmDeleteRemoteFolderWithChildren {
            get {
                return ResourceManager.GetString("IssueResolver_ConfirmDeleteRemoteFolderWithChildren", resourceCulture);
            }
        }
        
        public static string IssueResolver_ConflictRemoteMessage {
            get {
                return ResourceManager.GetString("IssueResolver_ConflictRemoteMessage", resourceCulture);
            }
        }
        
        public static string IssueResolver_ConflictRemoteTitle {
            get {
                return ResourceManager.GetString("IssueResolver_ConflictRemoteTitle", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_DeleteLocal {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_DeleteLocal", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_DeleteLocalInstruction {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_DeleteLocalInstruction", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_DeleteOnline {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_DeleteOnline", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_DeleteOnlineInstruction {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_DeleteOnlineInstruction", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_KeepBoth {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_KeepBoth", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_KeepBothInstruction {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_KeepBothInstruction", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_Message {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_Message", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_Replace {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_Replace", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_ReplaceInstruction {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_ReplaceInstruction", resourceCulture);
            }
        }
        
        public static string IssueResolver_ContentClash_Title {
            get {
                return ResourceManager.GetString("IssueResolver_ContentClash_Title", resourceCulture);
            }
        }
        
        public static string IssueResolver_DeleteLocalFile {
            get {
                return ResourceManager.GetString("IssueResolver_DeleteLocalFile", resourceCulture);
            }
        }
        
        public static string IssueResolver_DeleteLocalFileInstruction {
            get {
                return ResourceManager.GetString("IssueResolver_DeleteLocalFileInstruction", resourceCulture);
            }
        }
        
        public static string IssueResolver_DismissButton {
            get {
                return ResourceManager.GetString("IssueResolver_DismissButton", resourceCulture);
            }
        }
        
        public static string IssueResolver_DriveTitle {
            get {
                return ResourceManager.GetString("IssueResolver_DriveTitle", resourceCulture);
            }
        }
        
        public static string IssueResolver_Error {
            get {
                return ResourceManager.GetString("IssueResolver_Error", resourceCulture);
            }
        }
        
        public static string IssueResolver_File {
            get {
                return ResourceManager.GetString("IssueResolver_File", resourceCulture);
            }
        }
        
        public static string IssueResolver_FileConflict {
            get {
                return ResourceManager.GetString("IssueResolver_FileConflict", resourceCulture);
            }
        }
        
        public static string IssueResolver_FileError {
            get {
                return ResourceManager.GetString("IssueResolver_FileError", resourceCulture);
            }
        }
        
        public static string IssueResolver_FilePath {
            get {
                return ResourceManager.GetString("IssueResolver_FilePath", resourceCulture);
            }
        }
        
        public static string IssueResolver_FileUseError {
            get {
                return ResourceManager.GetString("IssueResolver_FileUseError", resourceCulture);
            }
        }
        
        public static string IssueResolver_Folder {
            get {
                return ResourceManager.GetString("IssueResolver_Folder", resourceCulture);
            }
        }
        
        public static string IssueResolver_Folder_KeepBoth {
            get {
                return ResourceManager.GetString("IssueResolver_Folder_KeepBoth", resourceCulture);
            }
        }
        
        public static string IssueResolver_Folder_KeepMine {
            get {
                return ResourceManager.GetString("IssueResolver_Folder_KeepMine", resourceCulture);
            }
        }
        
        public static string IssueResolver_Folder_KeepTheir {
            get {
                return ResourceManager.GetString("IssueResolver_Folder_KeepTheir", resourceCulture);
            }
        }
        
        public static string IssueResolver_FolderConflict {
            get {
                return ResourceManager.GetString("IssueResolver_FolderConflict", resourceCulture);
            }
        }
        
        public static string IssueResolver_FolderError {
            get {
                return ResourceManager.GetString("IssueResolver_FolderError", resourceCulture);
            }
        }
        
        public static string IssueResolver_FolderPath {
            get {
                return ResourceManager.GetString("IssueResolver_FolderPath", resourceCulture);
            }
        }
        
        public static string IssueResolver_KeepBoth {
            get {
                return ResourceManager.GetString("IssueResolver_KeepBoth", resourceCulture);
            }
        }
        
        public static string IssueResolver_KeepLocalFile {
            get {
                return ResourceManager.GetString("IssueResolver_KeepLocalFile", resourceCulture);
            }
        }
        
        public static string IssueResolver_KeepLocalFileInstruction {
            get {
                return ResourceManager.GetString("IssueResolver_KeepLocalFileInstruction", resourceCulture);
            }
        }
        
        public static string IssueResolver_KeepLocalFileName {
            get {
                return ResourceManager.GetString("IssueResolver_KeepLocalFileName", resourceCulture);
            }
        }
        
        public static string IssueResolver_KeepLocalFolder {
            get {
                return ResourceManager.GetString("IssueResolver_KeepLocalFolder", resourceCulture);
            }
        }
        
        public static string IssueResolver_KeepMine {
            get {
                return ResourceManager.GetString("IssueResolver_KeepMine", resourceCulture);
            }
        }
        
        public static string IssueResolver_KeepTheir {
            get {
                return ResourceManager.GetString("IssueResolver_KeepTheir", resourceCulture);
            }
        }
        
        public static string IssueResolver_LocalFileLabel {
            get {
                return ResourceManager.GetString("IssueResolver_LocalFileLabel", resourceCulture);
            }
        }
        
        public static string IssueResolver_LocalPath {
            get {
                return ResourceManager.GetString("IssueResolver_LocalPath", resourceCulture);
            }
        }
        
        public static string IssueResolver_Move {
            get {
                return ResourceManager.GetString("IssueResolver_Move", resourceCulture);
            }
        }
        
        public static string IssueResolver_NameClash_Message_FileFile {
            get {
                return ResourceManager.GetString("IssueResolver_NameClash_Message_FileFile", resourceCulture);
            }
        }
        
        public static string IssueResolver_NameClash_Message_FileFolder {
            get {
                return ResourceManager.GetString("IssueResolver_NameClash_Message_FileFolder", resourceCulture);
            }
        }
        
        public static string IssueResolver_NameClash_Message_FolderFile {
            get {
                return ResourceManager.GetString("IssueResolver_NameClash_Message_FolderFile", resourceCulture);
            }
        }
        
        public static string IssueResolver_NameClash_Message_FolderFolder {
            get {
                return ResourceManager.GetString("IssueResolver_NameClash_Message_FolderFolder", resourceCulture);
            }
        }
        
        public static string IssueResolver_NameClash_Title {
            get {
                return ResourceManager.GetString("IssueResolver_NameClash_Title", resourceCulture);
            }
        }
        
        public static string IssueResolver_NameClash_Title_FileFile {
            get {
                return ResourceManager.GetString("IssueResolver_NameClash_Title_FileFile", resourceCulture);
            }
        }
        
        public static string IssueResolver_NameClash_Title_FileFolder {
            get {
                return ResourceManager.GetString("IssueResolver_NameClash_Title_FileFolder", resourceCulture);
            }
        }
        
        public static string IssueResolver_NameClash_Title_FolderFile {
            get {
                return ResourceManager.GetString("IssueResolver_NameClash_Title_FolderFile", resourceCulture);
            }
        }
        
        public static string IssueResolver_NameClash_Title_FolderFolder {
            get {
                return ResourceManager.GetString("IssueResolver_NameClash_Title_FolderFolder", resourceCulture);
            }
        }
        
        public static string IssueResolver_NoIssuesText {
            get {
                return ResourceManager.GetString("IssueResolver_NoIssuesText", resourceCulture);
            }
        }
        
        public static string IssueResolver_OnlinePath {
            get {
                return ResourceManager.GetString("IssueResolver_OnlinePath", resourceCulture);
            }
        }
        
        public static string IssueResolver_PreferredAction {
            get {
                return ResourceManager.GetString("IssueResolver_PreferredAction", resourceCulture);
            }
        }
        
        public static string IssueResolver_RemoteFileLabel {
            get {
                return ResourceManager.GetString("IssueResolver_RemoteFileLabel", resourceCulture);
            }
        }
        
        public static string IssueResolver_RemotePath {
            get {
                return ResourceManager.GetString("IssueResolver_RemotePath", resourceCulture);
            }
        }
        
        public static string IssueResolver_RenameLocalFile {
            get {
                return ResourceManager.GetString("IssueResolver_RenameLocalFile", resourceCulture);
            }
        }
        
        public static string IssueResolver_RenameLocalFolder {
            get {
                return ResourceManager.GetString("IssueResolver_RenameLocalFolder", resourceCulture);
            }
        }
        
        public static string IssueResolver_Retry {
            get {
                return ResourceManager.GetString("IssueResolver_Retry", resourceCulture);
            }
        }
        
        public static string IssueResolver_RetryAll {
            get {
                return ResourceManager.GetString("IssueResolver_RetryAll", resourceCulture);
            }
        }
        
        public static string IssueResolver_SyncErrorForbiddenMessage {
            get {
                return ResourceManager.GetString("IssueResolver_SyncErrorForbiddenMessage", resourceCulture);
            }
        }
        
        public static string IssueResolver_SyncErrorForbiddenTitle {
            get {
                return ResourceManager.GetString("IssueResolver_SyncErrorForbiddenTitle", resourceCulture);
            }
        }
        
        public static string IssueResolver_SyncErrorLockedMessage {
            get {
                return ResourceManager.GetString("IssueResolver_SyncErrorLockedMessage", resourceCulture);
            }
        }
        
        public static string IssueResolver_SyncErrorLockedTitle {
            get {
                return ResourceManager.GetString("IssueResolver_SyncErrorLockedTitle", resourceCulture);
            }
        }
        
        public static string IssueResolver_SyncErrorMessage {
            get {
                return ResourceManager.GetString("IssueResolver_SyncErrorMessage", resourceCulture);
            }
        }
        
        public static string IssueResolver_SyncErrorTitle {
            get {
                return ResourceManager.GetString("IssueResolver_SyncErrorTitle", resourceCulture);
            }
        }
        
        public static string IssueResolver_Tooltip_RenameFile {
            get {
                return ResourceManager.GetString("IssueResolver_Tooltip_RenameFile", resourceCulture);
            }
        }
        
        public static string IssueResolver_Tooltip_RenameFolder {
            get {
                return ResourceManager.GetString("IssueResolver_Tooltip_RenameFolder", resourceCulture);
            }
        }
        
        public static string IssueResolver_Tooltip_RetainFile {
            get {
                return ResourceManager.GetString("IssueResolver_Tooltip_RetainFile", resourceCulture);
            }
        }
        
        public static string IssueResolver_Tooltip_RetainFolder {
            get {
                return ResourceManager.GetString("IssueResolver_Tooltip_RetainFolder", resourceCulture);
            }
        }
        
        public static string IssueResolver_TypeLocal {
            get {
                return ResourceManager.GetString("IssueResolver_TypeLocal", resourceCulture);
            }
        }
        
        public static string IssueResolver_TypeOnline {
            get {
                return ResourceManager.GetString("IssueResolver_TypeOnline", resourceCulture);
            }
        }
        
        public static string IssueResolver_TypeRemote {
            get {
                return ResourceManager.GetString("IssueResolver_TypeRemote", resourceCulture);
            }
        }
        
        public static string IssueResolver_TypeTitle {
            get {
                return ResourceManager.GetString("IssueResolver_TypeTitle", resourceCulture);
            }
        }
        
        public static string IssueResolver_Unknown {
            get {
                return ResourceManager.GetString("IssueResolver_Unknown", resourceCulture);
            }
        }
        
        public static string IssueResolver_UnknownPath {
            get {
                return ResourceManager.GetString("IssueResolver_UnknownPath", resourceCulture);
            }
        }
        
        public static string License_Expired_Title {
            get {
                return ResourceManager.GetString("License_Expired_Title", resourceCulture);
            }
        }
        
        public static string Menu_Quit {
            get {
                return ResourceManager.GetString("Menu_Quit", resourceCulture);
            }
        }
        
        public static string Menu_Settings {
            get {
                return ResourceManager.GetString("Menu_Settings", resourceCulture);
            }
        }
        
        public static string Notification_AdminMode {
            get {
                return ResourceManager.GetString("Notification_AdminMode", resourceCulture);
            }
        }
        
        public static string Notification_AuthenticationNeeded {
            get {
                return ResourceManager.GetString("Notification_AuthenticationNeeded", resourceCulture);
            }
        }
        
        public static string Notification_BifrostConfigurationIssue {
            get {
                return ResourceManager.GetString("Notification_BifrostConfigurationIssue", resourceCulture);
            }
        }
        
        public static string Notification_BiFrostUnreachable {
            get {
                return ResourceManager.GetString("Notification_BiFrostUnreachable", resourceCulture);
            }
        }
        
        public static string Notification_ChangeKey_Message {
            get {
                return ResourceManager.GetString("Notification_ChangeKey_Message", resourceCulture);
            }
        }
        
        public static string Notification_ChangeKey_Title {
            get {
                return ResourceManager.GetString("Notification_ChangeKey_Title", resourceCulture);
            }
        }
        
        public static string Notification_CoAuth_Disabled_Account_Mismatch {
            get {
                return ResourceManager.GetString("Notification_CoAuth_Disabled_Account_Mismatch", resourceCulture);
            }
        }
        
        public static string Notification_CoAuth_Disabled_By_Admin {
            get {
                return ResourceManager.GetString("Notification_CoAuth_Disabled_By_Admin", resourceCulture);
            }
        }
        
        public static string Notification_CoAuth_Disabled_Offline {
            get {
                return ResourceManager.GetString("Notification_CoAuth_Disabled_Offline", resourceCulture);
            }
        }
        
        public static string Notification_CoAuth_Disabled_Url_Not_Detected {
            get {
                return ResourceManager.GetString("Notification_CoAuth_Disabled_Url_Not_Detected", resourceCulture);
            }
        }
        
        public static string Notification_CoAuth_While_Paused {
            get {
                return ResourceManager.GetString("Notification_CoAuth_While_Paused", resourceCulture);
            }
        }
        
        public static string Notification_CoreUnplannedExit {
            get {
                return ResourceManager.GetString("Notification_CoreUnplannedExit", resourceCulture);
            }
        }
        
        public static string Notification_DatabaseError {
            get {
                return ResourceManager.GetString("Notification_DatabaseError", resourceCulture);
            }
        }
        
        public static string Notification_DatabaseHardMigration {
            get {
                return ResourceManager.GetString("Notification_DatabaseHardMigration", resourceCulture);
            }
        }
        
        public static string Notification_DevelopmentMode {
            get {
                return ResourceManager.GetString("Notification_DevelopmentMode", resourceCulture);
            }
        }
        
        public static string Notification_DevelopmentModeExit {
            get {
                return ResourceManager.GetString("Notification_DevelopmentModeExit", resourceCulture);
            }
        }
        
        public static string Notification_DriveFileSystemMountFailure {
            get {
                return ResourceManager.GetString("Notification_DriveFileSystemMountFailure", resourceCulture);
            }
        }
        
        public static string Notification_DriveInvalidRemote {
            get {
                return ResourceManager.GetString("Notification_DriveInvalidRemote", resourceCulture);
            }
        }
        
        public static string Notification_DriveLetterConsumed {
            get {
                return ResourceManager.GetString("Notification_DriveLetterConsumed", resourceCulture);
            }
        }
        
        public static string Notification_DriveSlowNavigation {
            get {
                return ResourceManager.GetString("Notification_DriveSlowNavigation", resourceCulture);
            }
        }
        
        public static string Notification_ElevationProhibited {
            get {
                return ResourceManager.GetString("Notification_ElevationProhibited", resourceCulture);
            }
        }
        
        public static string Notification_FileConflict {
            get {
                return ResourceManager.GetString("Notification_FileConflict", resourceCulture);
            }
        }
        
        public static string Notification_FileSyncErrorGeneric {
            get {
                return ResourceManager.GetString("Notification_FileSyncErrorGeneric", resourceCulture);
            }
        }
        
        public static string Notification_HeadlessStartupEnabled {
            get {
                return ResourceManager.GetString("Notification_HeadlessStartupEnabled", resourceCulture);
            }
        }
        
        public static string Notification_HeadlessSysTrayEnabled {
            get {
                return ResourceManager.GetString("Notification_HeadlessSysTrayEnabled", resourceCulture);
            }
        }
        
        public static string Notification_InstallerRunning {
            get {
                return ResourceManager.GetString("Notification_InstallerRunning", resourceCulture);
            }
        }
        
        public static string Notification_InvalidCertificate {
            get {
                return ResourceManager.GetString("Notification_InvalidCertificate", resourceCulture);
            }
        }
        
        public static string Notification_InvalidLicence_Button {
            get {
                return ResourceManager.GetString("Notification_InvalidLicence_Button", resourceCulture);
            }
        }
        
        public static string Notification_InvalidLicence_Message {
            get {
                return ResourceManager.GetString("Notification_InvalidLicence_Message", resourceCulture);
            }
        }
        
        public static string Notification_InvalidLicence_Title {
            get {
                return ResourceManager.GetString("Notification_InvalidLicence_Title", resourceCulture);
            }
        }
        
        public static string Notification_LicenceUserCountExceeded {
            get {
                return ResourceManager.GetString("Notification_LicenceUserCountExceeded", resourceCulture);
            }
        }
        
        public static string Notification_MappingDrives_Error {
            get {
                return ResourceManager.GetString("Notification_MappingDrives_Error", resourceCulture);
            }
        }
        
        public static string Notification_MappingDrives_Title {
            get {
                return ResourceManager.GetString("Notification_MappingDrives_Title", resourceCulture);
            }
        }
        
        public static string Notification_MappingErrorGeneric {
            get {
                return ResourceManager.GetString("Notification_MappingErrorGeneric", resourceCulture);
            }
        }
        
        public static string Notification_MappingGroupNotFound {
            get {
                return ResourceManager.GetString("Notification_MappingGroupNotFound", resourceCulture);
            }
        }
        
        public static string Notification_NoConnection {
            get {
                return ResourceManager.GetString("Notification_NoConnection", resourceCulture);
            }
        }
        
        public static string Notification_NoProviders {
            get {
                return ResourceManager.GetString("Notification_NoProviders", resourceCulture);
            }
        }
        
        public static string Notification_Offline {
            get {
                return ResourceManager.GetString("Notification_Offline", resourceCulture);
            }
        }
        
        public static string Notification_OutOfLetters {
            get {
                return ResourceManager.GetString("Notification_OutOfLetters", resourceCulture);
            }
        }
        
        public static string Notification_PoliciesCopied {
            get {
                return ResourceManager.GetString("Notification_PoliciesCopied", resourceCulture);
            }
        }
        
        public static string Notification_ReactUiEnabled {
            get {
                return ResourceManager.GetString("Notification_ReactUiEnabled", resourceCulture);
            }
        }
        
        public static string Notification_ReadingLocalPolicies {
            get {
                return ResourceManager.GetString("Notification_ReadingLocalPolicies", resourceCulture);
            }
        }
        
        public static string Notification_SignIn_Button {
            get {
                return ResourceManager.GetString("Notification_SignIn_Button", resourceCulture);
            }
        }
        
        public static string Notification_SignIn_Message {
            get {
                return ResourceManager.GetString("Notification_SignIn_Message", resourceCulture);
            }
        }
        
        public static string Notification_SignIn_Title {
            get {
                return ResourceManager.GetString("Notification_SignIn_Title", resourceCulture);
            }
        }
        
        public static string Notification_SignOut_Message {
            get {
                return ResourceManager.GetString("Notification_SignOut_Message", resourceCulture);
            }
        }
        
        public static string Notification_SignOut_Title {
            get {
                return ResourceManager.GetString("Notification_SignOut_Title", resourceCulture);
            }
        }
        
        public static string Notification_SlowRead {
            get {
                return ResourceManager.GetString("Notification_SlowRead", resourceCulture);
            }
        }
        
        public static string Notification_SupportPackageError {
            get {
                return ResourceManager.GetString("Notification_SupportPackageError", resourceCulture);
            }
        }
        
        public static string Notification_SupportPackageSuccess {
            get {
                return ResourceManager.GetString("Notification_SupportPackageSuccess", resourceCulture);
            }
        }
        
        public static string Notification_SyncError {
            get {
                return ResourceManager.GetString("Notification_SyncError", resourceCulture);
            }
        }
        
        public static string Notification_SyncErrorResolved {
            get {
                return ResourceManager.GetString("Notification_SyncErrorResolved", resourceCulture);
            }
        }
        
        public static string Notification_UnableToGetMappedDrives {
            get {
                return ResourceManager.GetString("Notification_UnableToGetMappedDrives", resourceCulture);
            }
        }
        
        public static string Notification_UnknownError {
            get {
                return ResourceManager.GetString("Notification_UnknownError", resourceCulture);
            }
        }
        
        public static string Settings_AboutTab {
            get {
                return ResourceManager.GetString("Settings_AboutTab", resourceCulture);
            }
        }
        
        public static string Settings_AccountTab {
            get {
                return ResourceManager.GetString("Settings_AccountTab", resourceCulture);
            }
        }
        
        public static string Settings_AppInfo {
            get {
                return ResourceManager.GetString("Settings_AppInfo", resourceCulture);
            }
        }
        
        public static string Settings_AuthErrorMessage {
            get {
                return ResourceManager.GetString("Settings_AuthErrorMessage", resourceCulture);
            }
        }
        
        public static string Settings_LearnMore {
            get {
                return ResourceManager.GetString("Settings_LearnMore", resourceCulture);
            }
        }
        
        public static string Settings_LicenseKeyError {
            get {
                return ResourceManager.GetString("Settings_LicenseKeyError", resourceCulture);
            }
        }
        
        public static string Settings_LicenseKeyExpired {
            get {
                return ResourceManager.GetString("Settings_LicenseKeyExpired", resourceCulture);
            }
        }
        
        public static string Settings_LicenseKeyState {
            get {
                return ResourceManager.GetString("Settings_LicenseKeyState", resourceCulture);
            }
        }
        
        public static string Settings_LicenseKeyStateActive {
            get {
                return ResourceManager.GetString("Settings_LicenseKeyStateActive", resourceCulture);
            }
        }
        
        public static string Settings_SignInAgainButton {
            get {
                return ResourceManager.GetString("Settings_SignInAgainButton", resourceCulture);
            }
        }
        
        public static string Settings_SignInMessage {
            get {
                return ResourceManager.GetString("Settings_SignInMessage", resourceCulture);
            }
        }
        
        public static string Settings_SignOutButton {
            get {
                return ResourceManager.GetString("Settings_SignOutButton", resourceCulture);
            }
        }
        
        public static string Settings_Tenancy {
            get {
                return ResourceManager.GetString("Settings_Tenancy", resourceCulture);
            }
        }
        
        public static string Settings_Version {
            get {
                return ResourceManager.GetString("Settings_Version", resourceCulture);
            }
        }
        
        public static string ShellMenu_Activity {
            get {
                return ResourceManager.GetString("ShellMenu_Activity", resourceCulture);
            }
        }
        
        public static string ShellMenu_Loading {
            get {
                return ResourceManager.GetString("ShellMenu_Loading", resourceCulture);
            }
        }
        
        public static string ShellMenu_Offline {
            get {
                return ResourceManager.GetString("ShellMenu_Offline", resourceCulture);
            }
        }
        
        public static string ShellMenu_SelectDriveToResolve {
            get {
                return ResourceManager.GetString("ShellMenu_SelectDriveToResolve", resourceCulture);
            }
        }
        
        public static string ShellMenu_ShowInExplorer {
            get {
                return ResourceManager.GetString("ShellMenu_ShowInExplorer", resourceCulture);
            }
        }
        
        public static string ShellMenu_SignOut {
            get {
                return ResourceManager.GetString("ShellMenu_SignOut", resourceCulture);
            }
        }
        
        public static string ShellMenu_Suspended {
            get {
                return ResourceManager.GetString("ShellMenu_Suspended", resourceCulture);
            }
        }
        
        public static string SupportPackage_AuthenticationInformation {
            get {
                return ResourceManager.GetString("SupportPackage_AuthenticationInformation", resourceCulture);
            }
        }
        
        public static string SupportPackage_Dialog {
            get {
                return ResourceManager.GetString("SupportPackage_Dialog", resourceCulture);
            }
        }
        
        public static string Title_Priverio_CreateSupportPackage {
            get {
                return ResourceManager.GetString("Title_Priverio_CreateSupportPackage", resourceCulture);
            }
        }
        
        public static string Title_Priverio_CreateSupportPackageProgress {
            get {
                return ResourceManager.GetString("Title_Priverio_CreateSupportPackageProgress", resourceCulture);
            }
        }
        
        public static string Tray_2Hours {
            get {
                return ResourceManager.GetString("Tray_2Hours", resourceCulture);
            }
        }
        
        public static string Tray_4Hours {
            get {
                return ResourceManager.GetString("Tray_4Hours", resourceCulture);
            }
        }
        
        public static string Tray_8Hours {
            get {
                return ResourceManager.GetString("Tray_8Hours", resourceCulture);
            }
        }
        
        public static string Tray_About {
            get {
                return ResourceManager.GetString("Tray_About", resourceCulture);
            }
        }
        
        public static string Tray_Authenticate {
            get {
                return ResourceManager.GetString("Tray_Authenticate", resourceCulture);
            }
        }
        
        public static string Tray_CannotConnectToCloud {
            get {
                return ResourceManager.GetString("Tray_CannotConnectToCloud", resourceCulture);
            }
        }
        
        public static string Tray_ChangeLanguage {
            get {
                return ResourceManager.GetString("Tray_ChangeLanguage", resourceCulture);
            }
        }
        
        public static string Tray_CopyPolicies {
            get {
                return ResourceManager.GetString("Tray_CopyPolicies", resourceCulture);
            }
        }
        
        public static string Tray_CreateSupportPackage {
            get {
                return ResourceManager.GetString("Tray_CreateSupportPackage", resourceCulture);
            }
        }
        
        public static string Tray_CreateSupportPackageWithCache {
            get {
                return ResourceManager.GetString("Tray_CreateSupportPackageWithCache", resourceCulture);
            }
        }
        
        public static string Tray_DeleteLogs {
            get {
                return ResourceManager.GetString("Tray_DeleteLogs", resourceCulture);
            }
        }
        
        public static string Tray_Diagnosing {
            get {
                return ResourceManager.GetString("Tray_Diagnosing", resourceCulture);
            }
        }
        
        public static string Tray_DiagnosticsOperationalLevelOverride {
            get {
                return ResourceManager.GetString("Tray_DiagnosticsOperationalLevelOverride", resourceCulture);
            }
        }
        
        public static string Tray_DiagnosticsOperationLevelNormal {
            get {
                return ResourceManager.GetString("Tray_DiagnosticsOperationLevelNormal", resourceCulture);
            }
        }
        
        public static string Tray_Issue {
            get {
                return ResourceManager.GetString("Tray_Issue", resourceCulture);
            }
        }
        
        public static string Tray_Issues {
            get {
                return ResourceManager.GetString("Tray_Issues", resourceCulture);
            }
        }
        
        public static string Tray_LicenceExpired {
            get {
                return ResourceManager.GetString("Tray_LicenceExpired", resourceCulture);
            }
        }
        
        public static string Tray_LicenceFailedUnknown {
            get {
                return ResourceManager.GetString("Tray_LicenceFailedUnknown", resourceCulture);
            }
        }
        
        public static string Tray_LicenceInvalid {
            get {
                return ResourceManager.GetString("Tray_LicenceInvalid", resourceCulture);
            }
        }
        
        public static string Tray_MappingError {
            get {
                return ResourceManager.GetString("Tray_MappingError", resourceCulture);
            }
        }
        
        public static string Tray_MountingDrives {
            get {
                return ResourceManager.GetString("Tray_MountingDrives", resourceCulture);
            }
        }
        
        public static string Tray_OpenActivity {
            get {
                return ResourceManager.GetString("Tray_OpenActivity", resourceCulture);
            }
        }
        
        public static string Tray_OpenHKCU {
            get {
                return ResourceManager.GetString("Tray_OpenHKCU", resourceCulture);
            }
        }
        
        public static string Tray_OpenHKLM {
            get {
                return ResourceManager.GetString("Tray_OpenHKLM", resourceCulture);
            }
        }
        
        public static string Tray_OpenIssues {
            get {
                return ResourceManager.GetString("Tray_OpenIssues", resourceCulture);
            }
        }
        
        public static string Tray_OpenLogs {
            get {
                return ResourceManager.GetString("Tray_OpenLogs", resourceCulture);
            }
        }
        
        public static string Tray_Pause {
            get {
                return ResourceManager.GetString("Tray_Pause", resourceCulture);
            }
        }
        
        public static string Tray_Paused {
            get {
                return ResourceManager.GetString("Tray_Paused", resourceCulture);
            }
        }
        
        public static string Tray_Resume {
            get {
                return ResourceManager.GetString("Tray_Resume", resourceCulture);
            }
        }
        
        public static string Tray_SignIn {
            get {
                return ResourceManager.GetString("Tray_SignIn", resourceCulture);
            }
        }
        
        public static string Tray_SignInClick {
            get {
                return ResourceManager.GetString("Tray_SignInClick", resourceCulture);
            }
        }
        
        public static string Tray_SigningIn {
            get {
                return ResourceManager.GetString("Tray_SigningIn", resourceCulture);
            }
        }
        
        public static string Tray_SignOut {
            get {
                return ResourceManager.GetString("Tray_SignOut", resourceCulture);
            }
        }
        
        public static string Tray_Suspended {
            get {
                return ResourceManager.GetString("Tray_Suspended", resourceCulture);
            }
        }
        
        public static string Tray_Suspended_Resume {
            get {
                return ResourceManager.GetString("Tray_Suspended_Resume", resourceCulture);
            }
        }
        
        public static string Tray_Suspended_Resume_Title {
            get {
                return ResourceManager.GetString("Tray_Suspended_Resume_Title", resourceCulture);
            }
        }
        
        public static string Tray_Suspended_Title {
            get {
                return ResourceManager.GetString("Tray_Suspended_Title", resourceCulture);
            }
        }
        
        public static string Tray_Syncing {
            get {
                return ResourceManager.GetString("Tray_Syncing", resourceCulture);
            }
        }
        
        public static string Tray_ValidatingLicence {
            get {
                return ResourceManager.GetString("Tray_ValidatingLicence", resourceCulture);
            }
        }
        
        public static string UploadingProgress {
            get {
                return ResourceManager.GetString("UploadingProgress", resourceCulture);
            }
        }
        
        public static string UploadState_ConnectivityError {
            get {
                return ResourceManager.GetString("UploadState_ConnectivityError", resourceCulture);
            }
        }
        
        public static string UploadState_End_Message {
            get {
                return ResourceManager.GetString("UploadState_End_Message", resourceCulture);
            }
        }
        
        public static string UploadState_End_Title {
            get {
                return ResourceManager.GetString("UploadState_End_Title", resourceCulture);
            }
        }
        
        public static string UploadState_Full_Closing_Message {
            get {
                return ResourceManager.GetString("UploadState_Full_Closing_Message", resourceCulture);
            }
        }
        
        public static string UploadState_Full_Pending {
            get {
                return ResourceManager.GetString("UploadState_Full_Pending", resourceCulture);
            }
        }
        
        public static string UploadState_Full_Request_Hide {
            get {
                return ResourceManager.GetString("UploadState_Full_Request_Hide", resourceCulture);
            }
        }
        
        public static string UploadState_Full_Time_Remaining {
            get {
                return ResourceManager.GetString("UploadState_Full_Time_Remaining", resourceCulture);
            }
        }
        
        public static string UploadState_Minimal_Complete {
            get {
                return ResourceManager.GetString("UploadState_Minimal_Complete", resourceCulture);
            }
        }
        
        public static string UploadState_Minimal_Error {
            get {
                return ResourceManager.GetString("UploadState_Minimal_Error", resourceCulture);
            }
        }
        
        public static string UploadState_Minimal_IssueButton_Title {
            get {
                return ResourceManager.GetString("UploadState_Minimal_IssueButton_Title", resourceCulture);
            }
        }
        
        public static string UploadState_Minimal_Queued {
            get {
                return ResourceManager.GetString("UploadState_Minimal_Queued", resourceCulture);
            }
        }
        
        public static string UploadState_Minimal_Uploading {
            get {
                return ResourceManager.GetString("UploadState_Minimal_Uploading", resourceCulture);
            }
        }
        
        public static string UploadState_Saved {
            get {
                return ResourceManager.GetString("UploadState_Saved", resourceCulture);
            }
        }
        
        public static string UploadState_Saving {
            get {
                return ResourceManager.GetString("UploadState_Saving", resourceCulture);
            }
        }
        
        public static string UploadState_Time_Minutes {
            get {
                return ResourceManager.GetString("UploadState_Time_Minutes", resourceCulture);
            }
        }
        
        public static string UploadState_Time_Seconds {
            get {
                return ResourceManager.GetString("UploadState_Time_Seconds", resourceCulture);
            }
        }
        
        public static string WebViewBrowserTitle {
            get {
                return ResourceManager.GetString("WebViewBrowserTitle", resourceCulture);
            }
        }
        
        public static string WebViewRuntimeNotFound {
            get {
                return ResourceManager.GetString("WebViewRuntimeNotFound", resourceCulture);
            }
        }
        
        public static string WebViewVersionTooLow {
            get {
                return ResourceManager.GetString("WebViewVersionTooLow", resourceCulture);
            }
        }
    }
}
