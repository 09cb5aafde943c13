/*
 * Identity, name and web URL of a files folder; no behaviour.
 */
namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class FilesFolder
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string WebUrl { get; set; }
    }
}
