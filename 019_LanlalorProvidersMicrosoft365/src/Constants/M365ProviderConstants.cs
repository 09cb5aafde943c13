/*
 * Paging limits, a SharePoint select field list, cache sizing and lifetime values, a fallback
 * timestamp and a cache folder name, all held as constants for the Microsoft 365 provider.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Lanlalor.Providers.Microsoft365.Constants
{
    public static class M365ProviderConstants
    {
        public const int MSGraphItemsPerPage = 999;
        public const int SPOItemsPerPage = 4999;
        public const double HttpCacheDispersionMultiplier = .9;
        public const int MaxCacheUploadSizeInBytes = 249 * 1024 * 1024; // 249 MB
        public const int GetSitesRowLimit = 500;
        public const string SpoSiteSelectQuery = "Id,Title,Url,Path,ParentLink,webtemplate,GroupId,ListId,IAMCDMLockedState";


        /// <summary>
        /// 300 seconds equals a five-minute lifetime.
        /// </summary>
        public static readonly TimeSpan HttpDefaultCacheLifetime = TimeSpan.FromSeconds(300);
        /// <summary>
        /// The parsed string has no zone, so the DateTimeOffset constructor applies the local
        /// machine's offset, and the resulting instant differs between hosts in different time
        /// zones.
        /// </summary>
        public static readonly DateTimeOffset DefaultDateTimeOffset = new DateTimeOffset(DateTime.Parse("2011-10-26T09:00:00"));
        public const string RemoteProviderCacheFolder = ".priverio";
    }
}
