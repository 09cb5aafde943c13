/*
 * Declares an empty internal class with no members.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    internal class InternalSharePointSiteDriveProperties
    {
    }
}
