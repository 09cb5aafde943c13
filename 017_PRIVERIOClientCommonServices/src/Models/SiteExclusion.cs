/*
 * A URL paired with a list of exception strings; both default to null.
 */
using System.Collections.Generic;

namespace PRIVERIO.Client.CommonServices.Models
{
    public class SiteExclusion
    {
        public string Url { get; set; }
        public List<string> Except { get; set; }
    }
}
