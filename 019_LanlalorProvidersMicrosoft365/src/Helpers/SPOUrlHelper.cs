/*
 * Parses a SharePoint-style URL once, stores it as a Uri, and derives site paths, document library
 * URLs, Graph path strings and host strings from it. It also decides whether the URL is excluded
 * by a list of SiteExclusion rules. The string constructor and SetUrl run the input through
 * NormalizeUrlString first, while the Uri constructor stores its argument as given. Every other
 * member reads the single _url field, so SetUrl changes all later results. An exclusion check
 * first picks one matching rule in GetMatchingExclusion, then looks in that rule's Except list for
 * an entry that lets the URL through.
 */
using System.Text.RegularExpressions;
using Lanlalor.Providers.Microsoft365.Enums;
using Lanlalor.Providers.Microsoft365.Models.Bifrost;

namespace Lanlalor.Providers.Microsoft365.Helpers;

public class SPOUrlHelper
{
    /// <summary>
    /// The only state in the class; replaced by SetUrl and read by every other member.
    /// </summary>
    private Uri _url;

    public SPOUrlHelper(string url)
    {
        _url = new Uri(NormalizeUrlString(url));
    }

    /// <summary>
    /// Unlike the string constructor, this stores the Uri without passing it through
    /// NormalizeUrlString.
    /// </summary>
    public SPOUrlHelper(Uri url)
    {
        _url = url;
    }

    public Uri Url => _url;

    public void SetUrl(string url)
    {
        _url = new Uri(NormalizeUrlString(url));
    }

    /// <summary>
    /// Regex.Split with a capturing group keeps each matched delimiter at an odd index, so only the
    /// even-index pieces are unescaped; "a%2Fb%23c" splits into "a%2Fb", "%23" and "c", and rejoins
    /// as "a/b%23c".
    /// </summary>
    private string NormalizeUrlString(string url)
    {
        // Encoded "#" and "?" stay escaped and "+" stays literal so they remain part of the path.
        return string.Concat(Regex.Split(url, "(%23|%3[Ff])").Select((part, i) => i % 2 == 1 ? part : Uri.UnescapeDataString(part)));
    }

    private string GetNormalizedPath()
    {
        return NormalizePathString(_url.AbsolutePath);
    }

    private string GetNormalizedFullUrl()
    {
        // Lowercased full URL with no trailing slash; it is compared first, so scheme and host
        // count before the path-only comparisons.
        return NormalizeUrlString(_url.ToString().ToLowerInvariant().TrimEnd('/'));
    }

    /// <summary>
    /// Lowercases, drops a trailing slash and unescapes, so "/Sites/Team%20A/" becomes "/sites/team
    /// a" and the root path "/" becomes the empty string.
    /// </summary>
    private string NormalizePathString(string path)
    {
        return Uri.UnescapeDataString(path.ToLowerInvariant().TrimEnd('/'));
    }

    private string NormalizeUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
            return url;

        // Throws UriFormatException for a relative or malformed string; the exclusion and
        // exception loops catch it and skip that entry.
        var normalizedUri = new Uri(url);

        return NormalizeUrlString(normalizedUri.ToString().ToLowerInvariant().TrimEnd('/'));
    }

    private static List<string> EncodeSegments(string[] segments)
    {
        // Each segment is escaped on its own so the "/" used later to join them stays a separator;
        // "(" and ")" are then put back as literal characters.
        return segments.Select(segment => Uri.EscapeDataString(segment).Replace("%28", "(").Replace("%29", ")")).ToList();
    }

    private static List<string> GetUriDecodedSegments(Uri uri)
    {
        // Uri.Segments begins with "/" for the root, so index 0 here is an empty string;
        // "Shared%20Documents/" becomes "Shared Documents".
        return uri.Segments.Select(segment => Uri.UnescapeDataString(segment.Trim('/'))).ToList();
    }

    private static string[] GetNonEmptySegments(string path)
    {
        // Drops the empty pieces from leading, trailing or doubled slashes so segment positions
        // line up in IsPathMatchUsingSegments.
        return path.Split('/').Where(s => !string.IsNullOrEmpty(s)).ToArray();
    }

    private string CombinePathWithBaseUrl(string path)
    {
        if (string.IsNullOrEmpty(path))
            return GetBaseUrl();

        return GetBaseUrl() + "/" + path;
    }

    public string GetBaseUrl()
    {
        return $"{Url.Scheme}://{GetSafeHostAndPort()}";
    }

    public string GetDocumentLibraryUrlWithSiteUrl(string siteUrl)
    {
        if (siteUrl == null)
            throw new Exception("Unable to calculate document library url without the site url");

        var normalSiteUrl = NormalizeUrlString(siteUrl);
        var siteUri = new Uri(normalSiteUrl);

        // When the site URL equals the stored URL, the caller's original string is returned
        // unchanged.
        if (siteUri == _url)
        {
            return siteUrl;
        }

        var segments = GetUriDecodedSegments(_url);

        // Adds 2 to the site's last segment position: one step past the empty root entry and one
        // to keep the library segment after the site. For _url
        // ".../sites/Team/Shared%20Documents/Folder" and site ".../sites/Team", the segments are
        // "", "sites", "Team", "Shared Documents", "Folder"; "Team" is at 2, giving 4.
        int lastSegmentIndex = segments.FindIndex(a => a.Equals(GetUriDecodedSegments(siteUri).Last(), StringComparison.OrdinalIgnoreCase)) + 2;

        // Skip(1) drops the root entry and SkipLast trims everything after lastSegmentIndex; in
        // the example 5 - 4 = 1 entry goes, leaving "sites/Team/Shared%20Documents".
        var remainingPath = string.Join(
            "/",
                EncodeSegments(segments.Skip(1).SkipLast(segments.Count() - lastSegmentIndex).ToArray()));

        // Built from the site URL's scheme and host only, so any port is not carried over.
        return new Uri($"{siteUri.Scheme}://{siteUri.Host}/{remainingPath}").AbsoluteUri;
    }

    public bool IsUnderRootSiteCollection()
    {
        var secondSegment = _url.Segments.Count() > 1 ? _url.Segments[1].Trim('/').ToLower() : null;
        // Use a switch expression with pattern matching
        return secondSegment switch
        {
            "search" => false,
            "admin" => false,
            "sites" => false,
            "teams" => false,
            "wpresources" => false,
            "personal" => false,
            "portals" => false,
            _ => true
        };
    }

    public string GetDocumentLibraryUrlWithDeepLink(string deepLink)
    {
        if (deepLink == null)
            throw new Exception("Unable to calculate document library url with a deep link");

        var decodedPath = Uri.UnescapeDataString(_url.AbsolutePath);
        // The search runs from the end and ignores case, so the last occurrence of the deep link
        // in the decoded path is used.
        var deepLinkIndex = decodedPath.LastIndexOf(Uri.UnescapeDataString(deepLink), StringComparison.OrdinalIgnoreCase);

        if (deepLinkIndex == -1)
        {
            // When the deep link isn't found, only the decoded path is returned, not an absolute
            // URL.
            return decodedPath;
        }

        var segments = decodedPath.Remove(deepLinkIndex, Uri.UnescapeDataString(deepLink).Length).Split('/');
        var constructedPath = string.Join("/", EncodeSegments(segments).ToArray());

        return new Uri(GetBaseUrl() + "/" + constructedPath.Trim('/')).AbsoluteUri;
    }

    public string GetLastFolder()
    {
        return GetUriDecodedSegments(_url).Last().Trim('/');
    }

    public string GetSitePathFromDocumentLibraryUrl()
    {
        var decodedAbsolutePath = Uri.UnescapeDataString(_url.AbsolutePath);
        var decodedTrimmedAbsolutePath = Uri.UnescapeDataString(_url.AbsolutePath).Trim('/');
        // The trimmed length minus the last folder's length is the index of the slash before that
        // folder in the untrimmed path. For "/sites/Team/Shared Documents" that is 27 - 16 = 11,
        // so Remove leaves "/sites/Team".
        var sitePath = decodedAbsolutePath.Remove(decodedTrimmedAbsolutePath.Length - GetLastFolder().Length);
        return string.Join("/", EncodeSegments(sitePath.Trim('/').Split('/')));
    }

    public string GetDocumentLibraryPathFromDocumentLibraryUrl()
    {
        var decodedAbsolutePath = Uri.UnescapeDataString(_url.AbsolutePath);
        return string.Join("/", EncodeSegments(decodedAbsolutePath.Trim('/').Split('/')));
    }

    public string GetSitePathFromSiteUrl()
    {
        var decodedAbsolutePath = Uri.UnescapeDataString(_url.AbsolutePath);
        // For a root site the path is empty, so the result is the empty string, which the Graph
        // helpers turn into "/".
        return string.Join("/", EncodeSegments(decodedAbsolutePath.Trim('/').Split('/')));
    }

    public string GetEncodedUrl()
    {
        // LocalPath is already unescaped, so each segment is escaped once here; the final Trim
        // drops the slash left behind for a root URL.
        return (GetBaseUrl() + "/" + string.Join("/", EncodeSegments(_url.LocalPath.Trim('/').Split('/')))).Trim('/');
    }

    public string GetSitePathFromSiteUrlWithHost()
    {
        return CombinePathWithBaseUrl(GetSitePathFromSiteUrl());
    }

    public string GetGraphSitePathFromDocumentLibraryUrl()
    {
        var path = GetSitePathFromDocumentLibraryUrl();
        // Graph path-addressing form: "sites/Team" becomes ":/sites/Team:/", and an empty path,
        // meaning the root site, becomes "/".
        return !string.IsNullOrEmpty(path) ? $":/{path}:/" : "/";
    }

    public string GetGraphSitePathFromSiteUrl()
    {
        var path = GetSitePathFromSiteUrl();
        return !string.IsNullOrEmpty(path) ? $":/{path}:/" : "/";
    }

    public string GetSiteHost()
    {
        return _url.Host;
    }

    public string GetSafeHostAndPort()
    {
        return _url.IsDefaultPort ? _url.DnsSafeHost : $"{_url.DnsSafeHost}:{_url.Port}";
    }

    public int GetSegementCount()
    {
        return GetUriDecodedSegments(_url).Count();
    }

    public bool IsMSTeamsExcluded(List<SiteExclusion> siteExclusions, MembershipTypes membershipTypes = MembershipTypes.Standard)
    {
        // Team exclusions match by path segment, so "/teams/a" covers "/teams/a" and "/teams/a/b"
        // but not "/teams/ab".
        var matchingExclusion = GetMatchingExclusion(siteExclusions, useSegmentMatching: true);

        if (matchingExclusion == null)
            return false;

        // An exception in the matched rule, also matched by segment, wins over the exclusion when
        // the URL is at or below it.
        if (IsInExceptionsList(matchingExclusion?.Except, useSegmentMatching: true))
            return false;

        // For non-standard membership types, the first rule with no Url and a non-empty Except
        // list acts as an extra exception list. GetMatchingExclusion skips rules without a Url, so
        // such rules never exclude anything themselves.
        if (membershipTypes != MembershipTypes.Standard)
        {
            var typeSpecificException = siteExclusions?.FirstOrDefault(e => e.Url == null && e.Except != null && e.Except.Any());
            if (typeSpecificException != null && IsInExceptionsList(typeSpecificException.Except, useSegmentMatching: true))
                return false;
        }

        return true;
    }

    public bool IsDocLibsExcluded(List<SiteExclusion> siteExclusions)
    {
        return IsSPOSiteExcluded(siteExclusions, DynamicSPOHierarchyTypes.Flat);
    }

    public bool IsSPOSiteExcluded(List<SiteExclusion> siteExclusions, DynamicSPOHierarchyTypes hierarchyType)
    {
        var matchingExclusion = GetMatchingExclusion(siteExclusions, useSegmentMatching: false);

        if (matchingExclusion == null)
            return false;

        // In a hierarchy, the excluded URL itself, an exact exception and every ancestor of an
        // exception stay included. That keeps each level between the exclusion and an exception;
        // all other URLs under the exclusion are excluded.
        if (hierarchyType == DynamicSPOHierarchyTypes.Hierarchy && matchingExclusion != null && (matchingExclusion.Except?.Any() ?? false))
        {
            var currentUrlPath = GetNormalizedPath();

            var exclMedium = new Uri(matchingExclusion.Url);
            var exclMediumPath = NormalizePathString(exclMedium.AbsolutePath);

            if (currentUrlPath.Equals(exclMediumPath, StringComparison.OrdinalIgnoreCase))
                return false;

            if (IsExactExceptionMatch(matchingExclusion.Except))
                return false;

            if (IsParentPathOfAnyException(currentUrlPath, matchingExclusion.Except!))
                return false;

            return true;
        }

        // In flat mode, and for hierarchy rules without exceptions, the URL is excluded unless it
        // equals an exception path or lies below one.
        if (IsInExceptionsList(matchingExclusion.Except))
            return false;

        return true;
    }

    private bool IsParentPathOfAnyException(string currentPath, List<string>? exceptions)
    {
        if (exceptions == null || !exceptions.Any())
            return false;

        foreach (var exception in exceptions)
        {
            if (string.IsNullOrEmpty(exception))
                continue;

            try
            {
                var exceptionUri = new Uri(exception);
                var exceptionPath = NormalizePathString(exceptionUri.AbsolutePath);

                // The '/' check stops "/sites/a" from counting as a parent of "/sites/ab". An
                // exception equal to the current path fails the length test; IsExactExceptionMatch
                // handles that case.
                if (exceptionPath.StartsWith(currentPath, StringComparison.OrdinalIgnoreCase) &&
                    exceptionPath.Length > currentPath.Length &&
                    exceptionPath[currentPath.Length] == '/')
                {
                    return true;
                }
            }
            catch
            {
                // An exception string that isn't an absolute URI is skipped instead of failing the
                // whole check.
                continue;
            }
        }

        return false;
    }

    private bool IsExactExceptionMatch(List<string>? exceptions)
    {
        if (exceptions == null || !exceptions.Any())
            return false;

        var currentPath = GetNormalizedPath();

        var currentFullUrl = GetNormalizedFullUrl();

        foreach (var exception in exceptions)
        {
            if (string.IsNullOrEmpty(exception))
                continue;

            try
            {
                var exceptionUri = new Uri(exception);
                var exceptionPath = NormalizePathString(exceptionUri.AbsolutePath);
                var exceptionFullUrl = NormalizeUrl(exception);

                // A match on the path alone is enough, so an exception written with a different
                // host still matches.
                if (currentFullUrl.Equals(exceptionFullUrl, StringComparison.OrdinalIgnoreCase) || currentPath.Equals(exceptionPath, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            catch
            {
                continue;
            }
        }

        return false;
    }

    private SiteExclusion GetMatchingExclusion(List<SiteExclusion> siteExclusions, bool useSegmentMatching)
    {
        if (siteExclusions == null || !siteExclusions.Any())
            return null;

        var currentUrlPath = GetNormalizedPath();

        var currentFullUrl = GetNormalizedFullUrl();

        // Returns the first rule in list order that matches; later rules are not looked at, even
        // more specific ones.
        return siteExclusions.FirstOrDefault(exclusion =>
        {
            if (string.IsNullOrEmpty(exclusion.Url))
                return false;

            try
            {
                var exclusionUri = new Uri(exclusion.Url);
                var exclusionPath = NormalizePathString(exclusionUri.AbsolutePath);
                var exclusionFullUrl = NormalizeUrl(exclusion.Url);

                if (currentFullUrl.Equals(exclusionFullUrl, StringComparison.OrdinalIgnoreCase))
                    return true;

                if (useSegmentMatching)
                {
                    return IsPathMatchUsingSegments(currentUrlPath, exclusionPath);
                }
                else
                {
                    // Matches an equal path, or a path below the exclusion at a '/' boundary:
                    // "/sites/a" matches "/sites/a/b" but not "/sites/ab".
                    return currentUrlPath.Equals(exclusionPath, StringComparison.OrdinalIgnoreCase) ||
                        (currentUrlPath.StartsWith(exclusionPath, StringComparison.OrdinalIgnoreCase) &&
                         currentUrlPath.Length > exclusionPath.Length &&
                         currentUrlPath[exclusionPath.Length] == '/');
                }
            }
            catch
            {
                // A rule whose Url can't be parsed as an absolute URI never matches.
                return false;
            }
        });
    }

    private bool IsPathMatchUsingSegments(string currentPath, string targetPath)
    {
        var currentSegments = GetNonEmptySegments(currentPath);
        var targetSegments = GetNonEmptySegments(targetPath);

        if (currentSegments.Length < targetSegments.Length)
            return false;

        for (var i = 0; i < targetSegments.Length; i++)
        {
            if (!currentSegments[i].Equals(targetSegments[i], StringComparison.OrdinalIgnoreCase))
                return false;
        }

        // Once the leading segments agree, the URL matches if it has the same segments or
        // continues with '/' right after the target, as "/teams/a/b" does against "/teams/a".
        return currentSegments.Length == targetSegments.Length ||
               (currentPath.Length > targetPath.Length && currentPath[targetPath.Length] == '/');
    }

    private bool IsInExceptionsList(List<string>? exceptions, bool useSegmentMatching = false)
    {
        if (exceptions == null || !exceptions.Any())
            return false;

        // The direction is the reverse of IsParentPathOfAnyException: here the current URL must
        // equal an exception or lie below it.
        var currentPath = GetNormalizedPath();

        var currentFullUrl = GetNormalizedFullUrl();

        foreach (var exception in exceptions)
        {
            if (string.IsNullOrEmpty(exception))
                continue;

            try
            {
                var exceptionUri = new Uri(exception);
                var exceptionPath = NormalizePathString(exceptionUri.AbsolutePath);
                var exceptionFullUrl = NormalizeUrl(exception);

                if (currentFullUrl.Equals(exceptionFullUrl, StringComparison.OrdinalIgnoreCase))
                    return true;

                if (useSegmentMatching)
                {
                    if (IsPathMatchUsingSegments(currentPath, exceptionPath))
                        return true;
                }
                else
                {
                    if (currentPath.Equals(exceptionPath, StringComparison.OrdinalIgnoreCase) ||
                        (currentPath.StartsWith(exceptionPath, StringComparison.OrdinalIgnoreCase) &&
                         currentPath.Length > exceptionPath.Length &&
                         currentPath[exceptionPath.Length] == '/'))
                        return true;
                }
            }
            catch
            {
                continue;
            }
        }

        return false;
    }
}
