/*
 * Drive kinds use only 5 to 12. No member has 1 to 4, so casting those numbers gives unnamed
 * values.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum DriveType
{
    DirectOneDrive = 9,
    DirectSharePointSite = 7,
    DynamicOneDriveShortcuts = 12,
    DirectSharedOneDrive = 11,
    DirectSharePointDocumentLibrary = 10,
    DynamicMicrosoftTeams = 5,
    DynamicCustom = 8,
    DynamicSharePointSites = 6,
}
