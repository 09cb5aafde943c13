using System.Text.RegularExpressions;

namespace ODSyncRemover.Helpers;

/// <summary>
/// Reads the lines of a OneDrive for Business account INI file ({cid}.ini). Each line is
/// <c>tag = field field ...</c>; fields are separated by spaces, and a field in double quotes
/// (names, URLs, local paths) may hold spaces. A synced library is a <c>libraryScope</c> line and a
/// synced folder a <c>libraryFolder</c> line; both name their scope as an unquoted field
/// <c>{32 hex digits}+{sequence}</c>, and carry the local folder as a quoted path.
/// </summary>
internal static class IniLineParser
{
    private static readonly string[] RemovableTags = ["libraryScope", "libraryFolder", "Subscription"];
    private static readonly Regex ScopeIdPattern = new(@"^[0-9a-fA-F]{32}(\+\d+)?$");
    private static readonly Regex LocalPathPattern = new(@"^([A-Za-z]:\\|\\\\)");

    /// <summary>
    /// The local folder of the first libraryScope / libraryFolder line naming the scope, or null.
    /// </summary>
    public static string? ResolveMountPointFromIniText(string text, string scopeIdSeq)
    {
        foreach (var line in SplitLines(text))
        {
            if (!TryGetTag(line, out var tag) || (tag != "libraryScope" && tag != "libraryFolder"))
                continue;

            var fields = SplitFields(line);
            if (!fields.Any(f => !f.Quoted && f.Value == scopeIdSeq))
                continue;

            var path = fields.FirstOrDefault(f => f.Quoted && LocalPathPattern.IsMatch(f.Value)).Value;
            if (!string.IsNullOrEmpty(path))
                return path;
        }

        return null;
    }

    /// <summary>
    /// The scope id and site URL (the first quoted http(s) field) of each libraryScope line that
    /// has both.
    /// </summary>
    public static List<(string ScopeIdSeq, string WebUrl)> ReadLibraryScopes(string text)
    {
        var scopes = new List<(string, string)>();
        foreach (var line in SplitLines(text))
        {
            if (!TryGetTag(line, out var tag) || tag != "libraryScope")
                continue;

            var fields = SplitFields(line);
            var scopeIdSeq = fields.FirstOrDefault(f => !f.Quoted && ScopeIdPattern.IsMatch(f.Value)).Value;
            var webUrl = fields.FirstOrDefault(f => f.Quoted
                && (f.Value.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                    || f.Value.StartsWith("http://", StringComparison.OrdinalIgnoreCase))).Value;
            if (!string.IsNullOrEmpty(scopeIdSeq) && !string.IsNullOrEmpty(webUrl))
                scopes.Add((scopeIdSeq, webUrl));
        }

        return scopes;
    }

    /// <summary>
    /// The scope id without its sequence number, ending in '+', so that lines naming the same
    /// scope under another sequence number match too.
    /// </summary>
    public static string ComputeGuidPrefix(string scopeIdSeq)
    {
        int plus = scopeIdSeq.IndexOf('+');
        return (plus >= 0 ? scopeIdSeq[..plus] : scopeIdSeq) + "+";
    }

    /// <summary>
    /// True when every non-blank line is a <c>[section]</c> or a <c>key = value</c> line and there
    /// is at least one; a half-written or wrongly decoded file fails this.
    /// </summary>
    public static bool IsStructurallySane(IEnumerable<string> lines)
    {
        var content = lines.Where(l => !string.IsNullOrWhiteSpace(l)).ToList();
        return content.Count > 0
            && content.All(l => (l.StartsWith('[') && l.TrimEnd().EndsWith(']')) || TryGetTag(l, out _));
    }

    /// <summary>
    /// True for a libraryScope / libraryFolder / Subscription line with an unquoted field that is
    /// the exact scope id or starts with its GUID prefix.
    /// </summary>
    public static bool IsRemovableLine(string line, string exactId, string guidPrefix)
    {
        if (!TryGetTag(line, out var tag) || !RemovableTags.Contains(tag))
            return false;

        return SplitFields(line).Any(f => !f.Quoted
            && (f.Value == exactId || f.Value.StartsWith(guidPrefix, StringComparison.Ordinal)));
    }

    /// <summary>
    /// Counts replacement characters and control characters other than tab, CR and LF: signs of a
    /// file decoded with the wrong encoding or read mid-write.
    /// </summary>
    public static int CountSuspiciousChars(string text)
        => text.Count(c => c == '\uFFFD' || (char.IsControl(c) && c != '\r' && c != '\n' && c != '\t'));

    private static string[] SplitLines(string text)
        => text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

    /// <summary>
    /// The tag is the text before the first '=', made of letters, digits, '_' and '.'.
    /// </summary>
    private static bool TryGetTag(string line, out string tag)
    {
        int eq = line.IndexOf('=');
        tag = eq > 0 ? line[..eq].Trim() : string.Empty;
        return tag.Length > 0 && tag.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.');
    }

    private static List<(string Value, bool Quoted)> SplitFields(string line)
    {
        var fields = new List<(string, bool)>();
        int i = line.IndexOf('=') + 1;
        while (i < line.Length)
        {
            if (line[i] == ' ')
            {
                i++;
            }
            else if (line[i] == '"')
            {
                int end = line.IndexOf('"', i + 1);
                if (end < 0)
                    end = line.Length;
                fields.Add((line[(i + 1)..end], true));
                i = end + 1;
            }
            else
            {
                int end = line.IndexOf(' ', i);
                if (end < 0)
                    end = line.Length;
                fields.Add((line[i..end], false));
                i = end;
            }
        }

        return fields;
    }
}
