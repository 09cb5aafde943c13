/*
 * A single flag stating whether the drive forces checkout.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointDriveCapabilities
    {
        public bool ForceCheckout { get; set; }
    }
}
