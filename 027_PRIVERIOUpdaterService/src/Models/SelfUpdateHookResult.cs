/*
 * Pass-or-fail result with a code and reason, built through Ok or Fail, which set Success to true
 * or false.
 */
namespace PRIVERIO.Updater.Service.Models
{
    public sealed record SelfUpdateHookResult(
       bool Success,
       string Code,
       string Reason)
    {
        public static SelfUpdateHookResult Ok(string code, string reason) => new(true, code, reason);
        public static SelfUpdateHookResult Fail(string code, string reason) => new(false, code, reason);
    }
}
