/*
 * Immutable record describing a running process that matched a named rule, with its session and
 * executable path.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record ActiveProcessMatch(
    string RuleName,
    int ProcessId,
    string ProcessName,
    int SessionId,
    string ExecutablePath
);
