/*
 * Callback storing a drive's cached string by category and name.
 */
namespace Lanlalor.Providers.Types
{
    public delegate void SetCacheValueDelegate(CloudDriveContext context, string category, string name, string value);
}
