using System.Text;

namespace ODSyncRemover.Helpers;

/// <summary>
/// Decodes OneDrive settings files, which are UTF-16LE on Windows but may also be UTF-8, and
/// returns the encoding to write them back with: it carries a preamble exactly when the file
/// started with a byte order mark, so a rewrite keeps the file's bytes apart from the edit.
/// </summary>
internal static class IniTextDecoder
{
    public static (string Text, Encoding Encoding) DecodeIniBytes(byte[] bytes)
    {
        if (StartsWith(bytes, 0xEF, 0xBB, 0xBF))
            return Decode(bytes, 3, new UTF8Encoding(true));
        if (StartsWith(bytes, 0xFF, 0xFE))
            return Decode(bytes, 2, new UnicodeEncoding(false, true));
        if (StartsWith(bytes, 0xFE, 0xFF))
            return Decode(bytes, 2, new UnicodeEncoding(true, true));

        // Without a byte order mark, INI text stored as UTF-16LE has a zero in most odd bytes.
        if (LooksLikeUtf16Le(bytes))
            return Decode(bytes, 0, new UnicodeEncoding(false, false));

        try
        {
            return (new UTF8Encoding(false, true).GetString(bytes), new UTF8Encoding(false));
        }
        catch (DecoderFallbackException)
        {
            // Latin-1 maps every byte to one char, so such a file is written back byte for byte.
            return Decode(bytes, 0, Encoding.Latin1);
        }
    }

    /// <summary>
    /// The first <paramref name="count"/> bytes as hex, for logging what was read.
    /// </summary>
    public static string HexPreview(byte[] bytes, int count)
        => BitConverter.ToString(bytes, 0, Math.Min(count, bytes.Length));

    private static (string, Encoding) Decode(byte[] bytes, int offset, Encoding encoding)
        => (encoding.GetString(bytes, offset, bytes.Length - offset), encoding);

    private static bool StartsWith(byte[] bytes, params byte[] prefix)
        => bytes.Length >= prefix.Length && bytes.AsSpan(0, prefix.Length).SequenceEqual(prefix);

    private static bool LooksLikeUtf16Le(byte[] bytes)
    {
        if (bytes.Length < 2 || bytes.Length % 2 != 0)
            return false;

        int oddZeros = 0;
        for (int i = 1; i < bytes.Length; i += 2)
        {
            if (bytes[i] == 0)
                oddZeros++;
        }

        return oddZeros * 2 > bytes.Length / 2;
    }
}
