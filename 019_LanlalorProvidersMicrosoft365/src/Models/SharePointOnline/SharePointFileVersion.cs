/*
 * One file version entry, holding only its version label.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointFileVersion
    {
        public string VersionLabel { get; set; }
    }
}
