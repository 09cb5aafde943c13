/*
 * Request body for rendering list data as a stream: a lowercase parameters object with view XML,
 * render options and the add-required-fields flag.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharepointRenderListDataAsStreamParameters
    {
        public bool AddRequiredFields { get; set; }
        public int RenderOptions { get; set; }
        public string? ViewXml { get; set; }
    }

    public class SharepointRenderListDataAsStream
    {
        public SharepointRenderListDataAsStreamParameters? parameters { get; set; }
    }
}
