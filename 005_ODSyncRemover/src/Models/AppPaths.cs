/*
 * Immutable record carrying one path string, compared by value.
 */
namespace ODSyncRemover.Models;

internal sealed record AppPaths(string OneDriveBusinessSettings);
