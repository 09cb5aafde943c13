/*
 * Drive kinds with fixed explicit numbers: Undefined is 0, and 1 to 4 have no member.
 */
namespace PRIVERIO.Client.Common.Enums;
/// <summary>
/// Type of drive.
/// </summary>
public enum PriverioDriveType
{
  Undefined = 0,

  DynamicMicrosoftTeams = 5,
  DynamicSharePointSites = 6,
  DirectSharePointSite = 7,
  DynamicCustom = 8,
  DirectOneDrive = 9,
  DirectSharePointDocumentLibrary = 10,
  DirectSharedOneDrive = 11,
  DynamicOneDriveShortcuts = 12
}
