namespace ODSyncRemover.Helpers;

/// <summary>
/// Matches a ClientPolicy_*.ini file to a synced library by its <c>DavUrlNamespace = url</c> line.
/// </summary>
internal static class PolicyFileMatcher
{
    /// <summary>
    /// Returns the file's DavUrlNamespace when it names the same URL as
    /// <paramref name="urlNamespace"/> (ignoring case, escaping and a trailing '/'), else null.
    /// </summary>
    public static string? MatchDavUrlNamespace(string policyText, string urlNamespace)
    {
        if (string.IsNullOrWhiteSpace(urlNamespace))
            return null;

        foreach (var line in policyText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
        {
            int eq = line.IndexOf('=');
            if (eq <= 0 || !string.Equals(line[..eq].Trim(), "DavUrlNamespace", StringComparison.OrdinalIgnoreCase))
                continue;

            var davUrlNamespace = line[(eq + 1)..].Trim();
            if (string.Equals(Normalize(davUrlNamespace), Normalize(urlNamespace), StringComparison.OrdinalIgnoreCase))
                return davUrlNamespace;
        }

        return null;
    }

    private static string Normalize(string url) => Uri.UnescapeDataString(url.Trim()).TrimEnd('/');
}
