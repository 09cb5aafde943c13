/*
 * Upload end notification choice; members start at 1, so the default value zero has no name.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum UploadEndNotificationType
    {
        Always = 1,
        Never = 2,
        OnHiddenVisibility = 3,
    }
}
