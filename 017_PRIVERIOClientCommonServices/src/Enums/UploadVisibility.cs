/*
 * Upload visibility level; members start at 1, so the default value zero has no name.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum UploadVisibility
    {
        None = 1,
        Minimal = 2,
        Full = 3,
    }
}
