namespace Lanlalor.Providers.Microsoft365.Enums;

/// <summary>
/// https://learn.microsoft.com/en-us/previous-versions/office/sharepoint-csom/ee541414(v=office.15)
/// </summary>
public enum PermissionKind
{
  /// <summary>
  /// Specifies that the permission mask is empty.
  /// </summary>
  EmptyMask = 0,

  /// <summary>
  /// Specifies having the View List Items permission on a list.
  /// </summary>
  ViewListItems = 1,

  /// <summary>
  /// Specifies having the Add List Items permission on a list.
  /// </summary>
  AddListItems = 2,

  /// <summary>
  /// Specifies having the Edit List Items permission on a list.
  /// </summary>
  EditListItems = 3,

  /// <summary>
  /// Specifies having the Delete List Items permission on a list.
  /// </summary>
  DeleteListItems = 4,

  /// <summary>
  /// Specifies having the Approve Items permission on a list.
  /// </summary>
  ApproveItems = 5,

  /// <summary>
  /// Specifies having the Open Items permission on a list.
  /// </summary>
  OpenItems = 6,

  /// <summary>
  /// Specifies having the View Versions permission on a list.
  /// </summary>
  ViewVersions = 7,

  /// <summary>
  /// Specifies having the Delete Versions permission on a list.
  /// </summary>
  DeleteVersions = 8,

  /// <summary>
  /// Specifies having the Cancel Checkout permission on a list.
  /// </summary>
  CancelCheckout = 9,

  /// <summary>
  /// Specifies having the Add and Customize Pages permission on a web site.
  /// </summary>
  AddDelPrivateWebParts = 29,

  /// <summary>
  /// Specifies having the Update Personal Web Parts permission on a web site.
  /// </summary>
  UpdatePersonalWebParts = 30,

  /// <summary>
  /// Specifies having the ManagePersonalViews permission.
  /// </summary>
  ManagePersonalViews = 10,

  /// <summary>
  /// Specifies having the Manage Lists permission on a list.
  /// </summary>
  ManageLists = 12,

  /// <summary>
  /// Specifies having the View Form Pages permission on a list.
  /// </summary>
  ViewFormPages = 13,

  /// <summary>
  /// Specifies having the Anonymous Search Access List permission on a web site.
  /// </summary>
  AnonymousSearchAccessList = 14,

  /// <summary>
  /// Specifies having the Open permission on a web site.
  /// </summary>
  Open = 17,

  /// <summary>
  /// Specifies having the View Pages permission on a web site.
  /// </summary>
  ViewPages = 18,

  /// <summary>
  /// Specifies having the Add and Customize Pages permission on a web site.
  /// </summary>
  AddAndCustomizePages = 19,

  /// <summary>
  /// Specifies having the Apply Theme and Borders permission on a web site.
  /// </summary>
  ApplyThemeAndBorder = 20,

  /// <summary>
  /// Specifies having the Apply Style Sheets permission on a web site.
  /// </summary>
  ApplyStyleSheets = 21,

  /// <summary>
  /// Specifies having the View Usage Data permission on a web site.
  /// </summary>
  ViewUsageData = 22,

  /// <summary>
  /// Specifies having the Create Microsoft SharePoint Foundation-compatible Sites permission on a web site.
  /// </summary>
  CreateSSCSite = 23,

  /// <summary>
  /// Specifies having the Manage Subwebs permission on a web site.
  /// </summary>
  ManageSubwebs = 24,

  /// <summary>
  /// Specifies having the Create Groups permission on a web site.
  /// </summary>
  CreateGroups = 25,

  /// <summary>
  /// Specifies having the ManagePermissions permission on a web site.
  /// </summary>
  ManagePermissions = 26,

  /// <summary>
  /// Specifies having the Browse Directories permission on a web site.
  /// </summary>
  BrowseDirectories = 27,

  /// <summary>
  /// Specifies having the Browse User Information permission on a web site.
  /// </summary>
  BrowseUserInfo = 28,

  /// <summary>
  /// Specifies having the Manage Web Site permission on a web site.
  /// </summary>
  ManageWeb = 31,

  /// <summary>
  /// Specifies having the Anonymous Search Access Web Lists permission on a web site.
  /// </summary>
  AnonymousSearchAccessWebLists = 32,

  /// <summary>
  /// Specifies having the Use Client Integration Features permission on a web site.
  /// </summary>
  UseClientIntegration = 37,

  /// <summary>
  /// Specifies having the Use Remote APIs permission on a web site.
  /// </summary>
  UseRemoteAPIs = 38,

  /// <summary>
  /// Specifies having the Manage Alerts permission on a web site.
  /// </summary>
  ManageAlerts = 39,

  /// <summary>
  /// Specifies having the Create Alerts permission on a web site.
  /// </summary>
  CreateAlerts = 40,

  /// <summary>
  /// Specifies having the Edit Personal User Information permission on a web site.
  /// </summary>
  EditMyUserInfo = 41,

  /// <summary>
  /// Specifies having the Enumerate Permissions permission on a web site.
  /// </summary>
  EnumeratePermissions = 63,

  /// <summary>
  /// Specifies having all permissions.
  /// </summary>
  /// <remarks>The complete SPBasePermissions set of permissions.</remarks>
  FullMask = 65
}
