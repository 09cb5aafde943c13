/*
 * Callback removing a drive's cached value named by category and name.
 */
namespace Lanlalor.Providers.Types
{
    public delegate void DeleteCacheValueDelegate(CloudDriveContext context, string category, string name);
}
