/*
 * Finds the signed-in account from current-user registry values and loads its cached
 * authentication data from disk. TryGetAuthDataAsync builds the authdata folder path from the
 * BasePath and CacheBasePath registry values and reads the cache file. It then removes the DPAPI
 * layer for the current Windows user, decrypts the rest with AES-GCM under a key hashed from the
 * HashSalt value, and deserializes the JSON into AuthData. Missing data yields null, and
 * TryGetAuthDataAsync also turns any exception into a logged warning and null.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using ODSyncRemover.Interfaces;
using ODSyncRemover.Models;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Win32;

namespace ODSyncRemover.Infrastructure;

/// <summary>
/// Reads PRIVERIO's cached authentication data from <c>PriverioAuthCache.bin</c> in the user's authdata folder,
/// unprotects it with DPAPI and decrypts it with the AES-GCM key derived from the
/// machine-local <c>HashSalt</c> registry value.
/// </summary>
internal sealed class AuthClient : IAuthClient
{
    private const string CacheFileName = "PriverioAuthCache.bin";
    /// <summary>
    /// Decrypt relies on these sizes for the blob layout: bytes 0–11 are the nonce and bytes 12–27
    /// the tag, so any blob shorter than 28 bytes fails when it is sliced.
    /// </summary>
    private const int GcmNonceSize = 12;
    private const int GcmTagSize = 16;
    /// <summary>
    /// Used when BasePath is missing or empty; the %localappdata% token is expanded by
    /// ComputeAccessibleAuthDataPath on each call.
    /// </summary>
    private const string DefaultBasePath = @"%localappdata%\TelmeMex\Cloud Drive Mapper";
    private const string BasePathRegistryValueName = "BasePath";
    private const string CacheBasePathRegistryValueName = "CacheBasePath";
    private const string SharedCacheFolderName = "SharedCache";
    private const string AuthDataFolderName = "authdata";

    private readonly IRegistryKeyHelper _registryKeyHelper;
    private readonly IFileSystem _fileSystem;
    private readonly ILog _log;

    public AuthClient(IRegistryKeyHelper registryKeyHelper, IFileSystem fileSystem, ILog log)
    {
        _registryKeyHelper = registryKeyHelper;
        _fileSystem = fileSystem;
        _log = log;
    }

    /// <summary>
    /// The user id, Username and State must all be present, and State must equal SignedIn ignoring
    /// case; otherwise null is returned.
    /// </summary>
    public IdentityInfo? GetLastKnownIdentity()
    {
        // The identity values are read explicitly from the current-user hive.
        var userId = _registryKeyHelper.GetStringValue(
            "Identity\\Accounts",
            "LastLoggedInUserId",
            default,
            RegistryHive.CurrentUser);
        if (string.IsNullOrEmpty(userId))
        {
            return null;
        }

        // The account subkey is named after the user id, so Username and State are read from
        // Identity\Accounts\{userId}.
        var accountKeyPath = $"Identity\\Accounts\\{userId}";
        var username = _registryKeyHelper.GetStringValue(
            accountKeyPath,
            "Username",
            default,
            RegistryHive.CurrentUser);
        if (string.IsNullOrEmpty(username))
        {
            return null;
        }

        var state = _registryKeyHelper.GetStringValue(accountKeyPath, "State", default, RegistryHive.CurrentUser);
        if (!string.Equals(state, "SignedIn", StringComparison.OrdinalIgnoreCase))
        {
            // If the last known identity isn't currently signed in, there is no usable identity.
            return null;
        }

        return new IdentityInfo
        {
            UserId = userId,
            Username = username,
        };
    }

    /// <summary>
    /// Runs synchronously; every path returns an already completed task.
    /// </summary>
    public Task<AuthData?> TryGetAuthDataAsync(string userId)
    {
        try
        {
            var authDataPath = ComputeAccessibleAuthDataPath(userId);
            // An empty path means CacheBasePath is set to an empty string.
            if (string.IsNullOrEmpty(authDataPath) || !_fileSystem.DirectoryExists(authDataPath))
            {
                _log.WriteInfo($"No auth data folder found for user '{userId}'.");
                return Task.FromResult<AuthData?>(null);
            }

            var cachePath = Path.Combine(authDataPath, CacheFileName);
            if (!_fileSystem.FileExists(cachePath))
            {
                _log.WriteInfo($"No auth cache file found at '{cachePath}'.");
                return Task.FromResult<AuthData?>(null);
            }

            // Whole file is DPAPI-protected, then the recovered blob is encrypted with AES-GCM.
            // Layout: [12-byte nonce][16-byte tag][N-byte ciphertext]
            var dpapiBlob = _fileSystem.ReadAllBytes(cachePath);
            // CurrentUser scope with no extra entropy means only the same Windows account can
            // remove this layer; for any other account Unprotect throws, and the catch turns that
            // into null.
            var dpapiPlaintext = ProtectedData.Unprotect(dpapiBlob, null, DataProtectionScope.CurrentUser);

            // The key is recomputed on each call rather than cached, so a changed HashSalt takes
            // effect on the next read.
            var aesKey = DeriveKey(_registryKeyHelper);
            var decryptedPayload = Decrypt(dpapiPlaintext, aesKey);

            // JsonSerializer defaults apply, so property names must match AuthData's casing
            // exactly; a JSON literal null gives a null result.
            var authData = JsonSerializer.Deserialize<AuthData>(Encoding.UTF8.GetString(decryptedPayload));
            return Task.FromResult(authData);
        }
        catch (Exception ex)
        {
            // Catches failures from any step above: DPAPI, a short or altered blob, a wrong key,
            // or JSON that does not parse.
            _log.WriteWarning("Could not read/decrypt the auth cache: {0}", null, nameof(TryGetAuthDataAsync), ex.ToString());
            return Task.FromResult<AuthData?>(null);
        }
    }

    /// <summary>
    /// Computes the authdata folder path for the currently logged-in user from the BasePath and
    /// CacheBasePath registry values. An empty CacheBasePath yields no path; a missing one falls
    /// back to the SharedCache folder under the account's base path.
    /// </summary>
    private string? ComputeAccessibleAuthDataPath(string userId)
    {
        // Example: with BasePath and CacheBasePath both unset, Windows user U and userId 42, the
        // result is the expanded %localappdata%\TelmeMex\Cloud Drive
        // Mapper\U\SharedCache\42\authdata; with CacheBasePath D:\Cache it becomes
        // D:\Cache\U\SharedCache\42\authdata.
        var windowsAccount = Environment.UserName;

        var basePath = _registryKeyHelper.GetStringValue(BasePathRegistryValueName, default, null);
        var accountBasePath = Path.Join(
            Environment.ExpandEnvironmentVariables(!string.IsNullOrEmpty(basePath) ? basePath : DefaultBasePath),
            windowsAccount);

        var cacheBasePath = _registryKeyHelper.GetStringValue(CacheBasePathRegistryValueName, default, null);
        var sharedCacheRoot = !string.IsNullOrEmpty(cacheBasePath)
            ? Path.Join(Environment.ExpandEnvironmentVariables(cacheBasePath), windowsAccount, SharedCacheFolderName)
            : cacheBasePath is null
                ? Path.Join(accountBasePath, SharedCacheFolderName)
                : string.Empty;

        if (!string.IsNullOrEmpty(sharedCacheRoot))
        {
            return Path.Join(sharedCacheRoot, userId, AuthDataFolderName);
        }

        return null;
    }

    private static byte[] DeriveKey(IRegistryKeyHelper registryKeyHelper)
    {
        // A missing HashSalt is hashed as an empty string rather than failing here.
        var hashSalt = registryKeyHelper.GetStringValue("HashSalt", default, RegistryHive.LocalMachine) ?? string.Empty;
        // SHA-256 always yields 32 bytes, so AesGcm receives an AES-256 key whatever the length of
        // the salt string.
        return SHA256.HashData(Encoding.UTF8.GetBytes(hashSalt));
    }

    internal static byte[] Decrypt(byte[] blob, byte[] key)
    {
        // Example: a 100-byte blob gives a 12-byte nonce, a 16-byte tag and 72 bytes of
        // ciphertext, and the plaintext buffer is sized to match because GCM output is as long as
        // its ciphertext.
        var nonce = blob[..GcmNonceSize];
        var tag = blob[GcmNonceSize..(GcmNonceSize + GcmTagSize)];
        var ciphertext = blob[(GcmNonceSize + GcmTagSize)..];
        var plaintext = new byte[ciphertext.Length];

        using var aesGcm = new AesGcm(key, GcmTagSize);
        // Throws if the tag does not authenticate the ciphertext under this key and nonce, so a
        // wrong HashSalt or an altered file never yields partial plaintext.
        aesGcm.Decrypt(nonce, ciphertext, tag, plaintext);
        return plaintext;
    }
}
