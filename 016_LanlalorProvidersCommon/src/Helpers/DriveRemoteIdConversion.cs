using System.Security.Cryptography;

namespace Lanlalor.Providers.Common.Helpers
{
    /// <summary>
    /// Converts between a SharePoint item's UniqueId and the drive item id used as its remote id:
    /// "01" followed by the base32 form of 20 bytes, a 4-byte scope taken from the site and web ids
    /// and then the UniqueId's 16 bytes.
    /// </summary>
    public class DriveRemoteIdConversion
    {
        private const string Prefix = "01";
        private const string Base32Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
        private const int ScopeLength = 4;

        private readonly byte[] _scope;

        public DriveRemoteIdConversion(string siteId, string webId)
        {
            // The scope is the start of a hash over both ids, so every item of one web shares it.
            var ids = Guid.Parse(siteId).ToByteArray().Concat(Guid.Parse(webId).ToByteArray()).ToArray();
            _scope = SHA256.HashData(ids).Take(ScopeLength).ToArray();
        }

        /// <summary>
        /// Accepts the UniqueId with or without braces; throws FormatException for anything else.
        /// </summary>
        public string EncodeDriveItemId(string uniqueId)
        {
            var bytes = _scope.Concat(Guid.Parse(uniqueId).ToByteArray()).ToArray();
            return Prefix + ToBase32(bytes);
        }

        /// <summary>
        /// Returns the UniqueId held in a remote id; throws FormatException when the id is not of
        /// this form.
        /// </summary>
        public static Guid DecodeDriveItemId(string remoteId)
        {
            if (string.IsNullOrEmpty(remoteId) || !remoteId.StartsWith(Prefix) || remoteId.Length != Prefix.Length + 32)
            {
                throw new FormatException($"'{remoteId}' is not a drive item id");
            }

            var bytes = FromBase32(remoteId.Substring(Prefix.Length));
            return new Guid(bytes.AsSpan(ScopeLength, 16));
        }

        private static string ToBase32(byte[] bytes)
        {
            var result = new System.Text.StringBuilder();
            int buffer = 0, bits = 0;
            foreach (var b in bytes)
            {
                buffer = (buffer << 8) | b;
                bits += 8;
                while (bits >= 5)
                {
                    result.Append(Base32Alphabet[(buffer >> (bits - 5)) & 31]);
                    bits -= 5;
                }
            }
            if (bits > 0)
            {
                result.Append(Base32Alphabet[(buffer << (5 - bits)) & 31]);
            }
            return result.ToString();
        }

        private static byte[] FromBase32(string text)
        {
            var result = new List<byte>();
            int buffer = 0, bits = 0;
            foreach (var c in text.ToUpperInvariant())
            {
                var value = Base32Alphabet.IndexOf(c);
                if (value < 0)
                {
                    throw new FormatException($"'{c}' is not a base32 character");
                }
                buffer = (buffer << 5) | value;
                bits += 5;
                if (bits >= 8)
                {
                    result.Add((byte)((buffer >> (bits - 8)) & 0xFF));
                    bits -= 8;
                }
            }
            return result.ToArray();
        }
    }
}
