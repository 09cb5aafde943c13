/*
 * Reads back cdmlink URLs built by RemoteLinkGenerator; an unparsable string leaves the URL null,
 * after which every check reports false and lookups return an empty string or the fallback.
 */
using Lanlalor.Providers.Types.Enums;
using System.Web;

namespace Lanlalor.Providers.Common.Helpers
{
    public class RemoteLinkParser
    {
        Uri? _url = null;

        public RemoteLinkParser(string remoteLink)
        {
            try
            {
                _url = new Uri(remoteLink);
            }
            catch{}
        }

        public bool IsValid() => _url != null && _url.Scheme == "cdmlink";

        public bool IsShortcuts() => IsValid() && _url!.Host == "shortcuts";

        public bool IsRemoteLink() => IsValid() && _url!.Host == "remotelink";

        public EndpointTypes GetEndpointType() => GetParamAsEnum("type", EndpointTypes.Undefined);

        public string GetParam(string name)
        {
            try
            {
                if (!IsValid()) return "";
                // ParseQueryString gives null, not an empty string, for a parameter that is
                // absent.
                return HttpUtility.ParseQueryString(_url!.Query).Get(name);
            }
            catch
            {
                return "";
            }
        }

        public T GetParamAsEnum<T>(string name, T fallback = default) where T : struct
        {
            // This check sits outside the try, so a non-enum type argument throws instead of
            // returning the fallback.
            if (!typeof(T).IsEnum) throw new ArgumentException("T must be an enumerated type");

            try
            {
                var val = GetParam(name);
                // Matching ignores case, and a null or unmatched value falls through to the
                // fallback.
                if (Enum.TryParse<T>(val, true, out var result)) 
                    return result;
            }
            catch
            {
            }

            return fallback;
        }
    }
}
