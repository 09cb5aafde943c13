/*
 * Builds cdmlink URLs that describe drive roots and remote links, as a fluent builder over a
 * single UriBuilder. Each As method sets the host to a kind name and appends its arguments as
 * query parameters through AddToQuery, and GetRemoteLink renders the result. RemoteLinkParser
 * reads these URLs back by scheme, host and parameter name.
 */
using Lanlalor.Providers.Types.Enums;
using System.Web;

namespace Lanlalor.Providers.Common.Helpers
{
    public class RemoteLinkGenerator
    {
        /// <summary>
        /// Shared by every As call on the instance; the host is overwritten but query parameters
        /// accumulate, so chaining two As calls yields the later host with both sets of parameters.
        /// </summary>
        private readonly UriBuilder _urlBuilder;

        public RemoteLinkGenerator()
        {
            // The scheme is fixed here, and RemoteLinkParser.IsValid accepts only this scheme.
            _urlBuilder = new UriBuilder
            {
                Scheme = "cdmlink"
            };
        }

        public RemoteLinkGenerator AsShortcutsRootUrl(string remoteId) 
        {
            _urlBuilder.Host = "shortcuts";
            AddToQuery("id", remoteId);
            return this;
        }

        public RemoteLinkGenerator AsSharePointSiteDocLibsRootUrl(string siteId)
        {
            _urlBuilder.Host = "sharepointsite/doclibs";
            AddToQuery("id", siteId);
            return this;
        }

        public RemoteLinkGenerator AsSharePointSiteSubSitesRootUrl(string siteId, string hierarchyType)
        {
            _urlBuilder.Host = "sharepointsite/subsites";
            AddToQuery("id", siteId);
            AddToQuery("hierarchyType", hierarchyType);
            return this;
        }

        public RemoteLinkGenerator AsMicrosoftTeamsRootUrl(string meId)
        {
            _urlBuilder.Host = "microsoftteams";
            AddToQuery("id", meId);
            return this;
        }


        public RemoteLinkGenerator AsMicrosoftTeamChannelsRootUrl(string meId, string teamId)
        {
            _urlBuilder.Host = "microsoftteamchannels";
            // Ids are joined with an underscore before escaping, matching the channel id format of
            // RemoteIdGenerator.
            AddToQuery("id", meId + "_" + teamId);
            return this;
        }

        public RemoteLinkGenerator AsSharePointSitesRootUrl(string siteId)
        {
            _urlBuilder.Host = "sharepointsites";
            AddToQuery("id", siteId);
            return this;
        }

        public RemoteLinkGenerator AsSubTreeRootUrl(string url, string rootId)
        {
            _urlBuilder.Host = "subtree";
            AddToQuery("url", url);
            AddToQuery("rootId", rootId);
            return this;
        }

        public RemoteLinkGenerator AsSubPathRootUrl(string url, string path)
        {
            _urlBuilder.Host = "subpath";
            AddToQuery("url", url);
            AddToQuery("path", path);
            return this;
        }

        public RemoteLinkGenerator AsCustomRootUrl(string driveId)
        {
            _urlBuilder.Host = "custom";
            AddToQuery("driveId", driveId);
            return this;
        }

        public RemoteLinkGenerator AsCustomDriveFolderRemoteLink(string customDriveId)
        {
            _urlBuilder.Host = "remotelink";
            // The enum goes through string interpolation, so its member name is written into the
            // URL, which RemoteLinkParser.GetEndpointType parses back case-insensitively.
            AddToQuery("type", EndpointTypes.DynamicCustom);
            AddToQuery("customDriveId", customDriveId);
            return this;
        }

        public RemoteLinkGenerator AsSharePointSiteDocumentLibraryRemoteLink(string url)
        {
            // All remote-link variants share the host "remotelink" and are told apart only by the
            // type parameter.
            _urlBuilder.Host = "remotelink";
            AddToQuery("type", EndpointTypes.DirectSharePointDocumentLibrary);
            AddToQuery("url", url);
            return this;
        }

        public RemoteLinkGenerator AsSharePointSiteRemoteLink(string url, string siteId, string uniqueId)
        {
            _urlBuilder.Host = "remotelink";
            AddToQuery("type", EndpointTypes.DirectSharePointSite);
            AddToQuery("url", url);
            AddToQuery("siteId", siteId);
            AddToQuery("uniqueId", uniqueId);
            return this;
        }

        public RemoteLinkGenerator AsMicrosoftTeamChannelRemoteLink(string teamId, string channelId, string membershipType )
        {
            _urlBuilder.Host = "remotelink";
            AddToQuery("type", EndpointTypes.DirectMicrosoftTeam);
            AddToQuery("teamId", teamId);
            AddToQuery("channelId", channelId);
            AddToQuery("membershipType", membershipType);
            return this;
        }

        public RemoteLinkGenerator AsOneDriveShortcutRemoteLink(string shortcutId)
        {
            _urlBuilder.Host = "remotelink";
            AddToQuery("type", EndpointTypes.DynamicOneDriveShortcuts);
            AddToQuery("shortcutId", shortcutId);
            return this;
        }

        public RemoteLinkGenerator AsMicrosoftTeamRemoteLink(string teamId)
        {
            _urlBuilder.Host = "remotelink";
            AddToQuery("type", EndpointTypes.DynamicMicrosoftTeams); 
            AddToQuery("teamId", teamId);
            return this;
        }

        /// <summary>
        /// Reading Uri throws a UriFormatException if the assembled parts do not form a valid URI.
        /// </summary>
        public string GetRemoteLink() => _urlBuilder.Uri.AbsoluteUri;

        private void AddToQuery<T>(string key, T value)
        {
            // encodedKey holds the escaped value; only the value is escaped, so "a b&c" is added
            // as "a%20b%26c" while the key is inserted verbatim.
            var encodedKey = Uri.EscapeDataString($"{value}");

            // An ampersand is added only once the query already has content, so the first
            // parameter has none before it.
            if (!string.IsNullOrEmpty(_urlBuilder.Query)) _urlBuilder.Query += "&";

            _urlBuilder.Query += key + "=" + encodedKey;
        }
    }
}
