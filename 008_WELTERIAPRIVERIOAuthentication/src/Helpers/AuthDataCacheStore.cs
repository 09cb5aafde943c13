using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.Win32;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace WELTERIA.PRIVERIO.Authentication.Helpers
{
    /// <summary>
    /// Keeps the last sign-in's tokens in <c>PriverioAuthCache.bin</c> for other programs of the
    /// same Windows user (ODSyncRemover's AuthClient). The JSON is encrypted with AES-GCM, laid out
    /// as [12-byte nonce][16-byte tag][ciphertext], under the SHA-256 of the machine's
    /// <c>HashSalt</c> registry value, and the result is protected with DPAPI for the current user.
    /// Nothing is written until a folder is set with <see cref="SetCachePath"/>.
    /// </summary>
    public class AuthDataCacheStore
    {
        private const string CacheFileName = "PriverioAuthCache.bin";
        private const int GcmNonceSize = 12;
        private const int GcmTagSize = 16;

        private readonly IRegistryKeyHelper _registryKeyHelper;
        private readonly ILog _log;
        private string _cachePath;

        public AuthDataCacheStore(IRegistryKeyHelper registryKeyHelper, ILog log)
        {
            _registryKeyHelper = registryKeyHelper;
            _log = log;
        }

        /// <summary>
        /// Sets the folder the cache file is written to.
        /// </summary>
        public void SetCachePath(string path)
        {
            _cachePath = path;
        }

        /// <summary>
        /// Never throws: a failure is logged and reported as false.
        /// </summary>
        public bool TryWrite(AuthenticationData authenticationData)
        {
            if (string.IsNullOrEmpty(_cachePath) || authenticationData == null)
            {
                return false;
            }

            try
            {
                var json = JsonSerializer.Serialize(authenticationData);
                var encrypted = Encrypt(Encoding.UTF8.GetBytes(json), DeriveKey());
                var dpapiBlob = ProtectedData.Protect(encrypted, null, DataProtectionScope.CurrentUser);

                Directory.CreateDirectory(_cachePath);
                File.WriteAllBytes(Path.Combine(_cachePath, CacheFileName), dpapiBlob);
                _log.WriteDebug($"Auth data cache written to {_cachePath}");
                return true;
            }
            catch (Exception ex)
            {
                _log.WriteWarning($"Could not write the auth data cache: {ex}");
                return false;
            }
        }

        /// <summary>
        /// Never throws: a failure is logged and reported as false.
        /// </summary>
        public bool TryDelete()
        {
            if (string.IsNullOrEmpty(_cachePath))
            {
                return false;
            }

            try
            {
                File.Delete(Path.Combine(_cachePath, CacheFileName));
                _log.WriteDebug($"Auth data cache deleted from {_cachePath}");
                return true;
            }
            catch (Exception ex)
            {
                _log.WriteWarning($"Could not delete the auth data cache: {ex}");
                return false;
            }
        }

        /// <summary>
        /// The AES-256 key: the SHA-256 of the machine-local HashSalt value, empty when it is missing.
        /// </summary>
        private byte[] DeriveKey()
        {
            var hashSalt = _registryKeyHelper.GetStringValue("HashSalt", default, RegistryHive.LocalMachine) ?? string.Empty;
            return SHA256.HashData(Encoding.UTF8.GetBytes(hashSalt));
        }

        private static byte[] Encrypt(byte[] plaintext, byte[] key)
        {
            var blob = new byte[GcmNonceSize + GcmTagSize + plaintext.Length];
            var nonce = blob.AsSpan(0, GcmNonceSize);
            RandomNumberGenerator.Fill(nonce);

            using var aesGcm = new AesGcm(key, GcmTagSize);
            aesGcm.Encrypt(nonce, plaintext, blob.AsSpan(GcmNonceSize + GcmTagSize), blob.AsSpan(GcmNonceSize, GcmTagSize));
            return blob;
        }
    }
}
