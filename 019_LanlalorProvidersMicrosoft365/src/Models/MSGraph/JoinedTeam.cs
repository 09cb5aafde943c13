/*
 * Minimal team record with an identifier, display name and description, used as the element type
 * of JoinedTeamsResponse.Value.
 */
using System;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class JoinedTeam
    {
        public String Id { get; set; }

        public String DisplayName { get; set; }

        public String Description { get; set; }
    }
}
