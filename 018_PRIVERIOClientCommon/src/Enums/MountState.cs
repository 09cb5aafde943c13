/*
 * Drive mount states; an unset value defaults to Mounting, the first member.
 */
namespace PRIVERIO.Client.Common.Enums;
public enum MountState
{
  Mounting,
  Mounted,
  Unmounted,
  MountFailed,
  Unavailable,
  MissingLetters,
  Lazy
}
