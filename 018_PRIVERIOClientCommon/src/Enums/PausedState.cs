/*
 * Active or paused state; the zero default is Active.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum PausedState
  {
    Active,
    Paused
  }
}
