/*
 * Severities in ascending order; a message below the threshold is dropped.
 */
namespace WELTERIA.PRIVERIO.Logger;

public enum LogLevel
{
    Undefined,
    Trace,
    Debug,
    Info,
    Warning,
    Error
}
