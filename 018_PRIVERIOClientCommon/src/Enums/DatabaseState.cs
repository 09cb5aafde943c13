/*
 * Two-value database readiness flag; an unset value defaults to NotReady.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum DatabaseState
  {
    NotReady,
    Ready
  }
}
