/*
 * File facet of a drive item; its presence marks a file.
 */
namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class File
    {
        public Hashes Hashes { get; set; }
    }
}
