/*
 * Callback reporting a ProviderError for a drive under an error id with context.
 */
namespace Lanlalor.Providers.Types
{
    public delegate void ReportErrorDelegate(CloudDriveContext cloudDriveContext, ProviderError error, string errorId, string errorContext);
}
