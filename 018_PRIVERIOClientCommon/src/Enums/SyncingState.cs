/*
 * Syncing or inactive; an unset value defaults to Syncing, the first member.
 */
namespace PRIVERIO.Client.Common.Enums;
public enum SyncingState
{
  Syncing,
  Inactive
}
