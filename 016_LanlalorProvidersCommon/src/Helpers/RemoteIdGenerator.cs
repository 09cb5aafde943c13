/*
 * Fluent builder for root identifiers: each As method records a type prefix and usually an id, and
 * GetId joins them with a colon.
 */
namespace Lanlalor.Providers.Common.Helpers
{
    public class RemoteIdGenerator
    {
        string? _type = null;
        string? _id = null;

        public RemoteIdGenerator AsShortcutsRootId(string remoteId) 
        { 
            _type = "root:shortcuts";
            _id = remoteId;
            return this;
        }

        public RemoteIdGenerator AsSharePointSiteDocLibsRootId(string siteId)
        {
            _type = "root:sharepointsite/doclibs";
            _id = siteId;
            return this;
        }

        public RemoteIdGenerator AsSharePointSiteSubSitesRootId(string siteId)
        {
            _type = "root:sharepointsite/subsites";
            _id = siteId;
            return this;
        }


        public RemoteIdGenerator AsMicrosoftTeamsRootId(string meId)
        {
            _type = "root:microsoftteams";
            _id = meId;
            return this;
        }

        public RemoteIdGenerator AsMicrosoftTeamChannelsRootId(string meId, string teamId)
        {
            _type = "root:microsoftteamchannels";
            // The two ids are joined with an underscore, so ("a", "b") gives
            // "root:microsoftteamchannels:a_b" from GetId.
            _id = meId + "_" + teamId;
            return this;
        }


        public RemoteIdGenerator AsSharePointSitesRootId(string siteId)
        {
            _type = "root:sharepointsites";
            _id = siteId;
            return this;
        }

        /// <summary>
        /// Only the type is set, so on a fresh generator GetId returns "root:custom" with no id
        /// part.
        /// </summary>
        public RemoteIdGenerator AsCustomRootId()
        {
            _type = "root:custom";
            return this;
        }

        public string GetId()
        {
            // With no id the bare type is returned, and with no As call at all the result is an
            // empty string.
            if (!string.IsNullOrEmpty(_id)) return _type + ":" + _id;
            return _type ?? "";
        }
    }
}
