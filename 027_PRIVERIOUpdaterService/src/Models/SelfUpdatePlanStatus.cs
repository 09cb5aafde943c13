/*
 * Three self-update plan outcomes: NotApplicable, Applicable or Blocked.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum SelfUpdatePlanStatus
{
    NotApplicable,
    Applicable,
    Blocked
}
