/*
 * Pairs a Url with an Except string list; both default to null.
 */
using System.Collections.Generic;

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    public class SiteExclusion
    {
        public string Url { get; set; }

        public List<string> Except { get; set; }
    }
}
