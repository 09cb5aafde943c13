/*
 * Holds only the optional Id of the current SharePoint user.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointCurrentUser
    {
        public string? Id { get; set; }
    }
}
