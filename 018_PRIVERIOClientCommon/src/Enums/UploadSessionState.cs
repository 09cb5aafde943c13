/*
 * Upload session stages; the zero default is Undefined.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum UploadSessionState
  {
    Undefined,
    Started,
    Underway,
    Finished,
    Expired
  }
}
