/*
 * Immutable record holding the log file path, compared by value.
 */
namespace ODSyncRemover.Models;

internal sealed record RunnerContext(string LogFilePath);
