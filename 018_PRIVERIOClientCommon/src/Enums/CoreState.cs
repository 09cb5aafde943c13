/*
 * States of the Core process; an unset value defaults to Initialising, the first member.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum CoreState
  {
    Initialising,
    Starting,
    Ready,
    NotFound,
    UnplannedExit,
    ShutDownRequested,
    ShutDownNormally,
    TimedOut,
    RequestedCoreRestart
  }
}
