/*
 * Immutable record holding the two boolean switches that shape one run.
 */
namespace ODSyncRemover.Models;

internal sealed record AppOptions(bool DisableDetection, bool DoDelete);
