/*
 * Shell view modes; the zero default is Loaded, not a loading state.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum ShellViewModeEnum
  {
    Loaded,
    Loading,
    Loading_SignedOut,
    Loading_Suspended
  }
}
