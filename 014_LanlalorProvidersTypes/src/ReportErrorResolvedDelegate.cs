/*
 * Callback signalling that the error with this id in this drive is resolved.
 */
namespace Lanlalor.Providers.Types
{
    public delegate void ReportErrorResolvedDelegate(CloudDriveContext cloudDriveContext, string errorId);
}
