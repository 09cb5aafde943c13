/*
 * Severity levels ordered so higher values mean more severe messages.
 */
namespace Priverio.Common.Logging.Enums
{
    public enum LogLevel
    {
        Undefined = 0,
        Trace     = 1,
        Debug     = 2,
        Info      = 3,
        Warning   = 4,
        Error     = 5,
    }
}
