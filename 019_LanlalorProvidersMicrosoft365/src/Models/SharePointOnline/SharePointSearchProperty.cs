/*
 * One key-value cell of a search row, with its value type given as text.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointSearchProperty
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public string ValueType { get; set; }
    }
}
