/*
 * Result of planning a self-update as NotApplicable, Applicable or Blocked, where only the
 * Applicable factory attaches a plan.
 */
namespace PRIVERIO.Updater.Service.Models
{
    public sealed record SelfUpdatePlanResult(
        SelfUpdatePlanStatus Status,
        string Code,
        string Reason,
        SelfUpdatePlan? Plan = null)
    {
        /// <summary>
        /// Checking Plan as well means a record built directly with Applicable status but a null
        /// plan still reads as not applicable.
        /// </summary>
        public bool IsApplicable => Status == SelfUpdatePlanStatus.Applicable && Plan is not null;

        public static SelfUpdatePlanResult NotApplicable(string code, string reason) =>
            new(SelfUpdatePlanStatus.NotApplicable, code, reason);

        public static SelfUpdatePlanResult Applicable(string code, string reason, SelfUpdatePlan plan) =>
            new(SelfUpdatePlanStatus.Applicable, code, reason, plan);

        public static SelfUpdatePlanResult Blocked(string code, string reason) =>
            new(SelfUpdatePlanStatus.Blocked, code, reason);
    }
}
