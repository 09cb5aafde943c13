/*
 * Context tags for log lines; Unset reads back as Application.
 */
namespace Priverio.Common.Logging.Enums
{
    public enum LoggingContext
    {
        Unset = 0,
        Application     = 1,
    }
}
