/*
 * Callback reading a drive's cached string by category and name.
 */
namespace Lanlalor.Providers.Types
{
    public delegate string GetCacheValueDelegate(CloudDriveContext context, string category, string name);
}
