/*
 * Upload window position; members start at 1, so the default value zero has no name.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum UploadVisibilityWindowPosition
    {
        Center = 1,
        BottomRight = 2,
        TopRight = 3,
    }
}
