/*
 * Wraps a Graph list response, whose items arrive in Value.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class JoinedTeamsResponse
    {
        public List<JoinedTeam> Value { get; set; }
    }
}
