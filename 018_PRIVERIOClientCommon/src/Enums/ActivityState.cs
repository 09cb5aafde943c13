/*
 * Stages an activity can be in; the zero default is Undefined.
 */
namespace PRIVERIO.Client.Common.Enums;

public enum ActivityState
{
  Undefined,
  Started,
  Underway,
  Finished,
  Aborted
}
