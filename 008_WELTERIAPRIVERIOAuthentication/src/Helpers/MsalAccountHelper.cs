using Microsoft.Identity.Client;
using WELTERIA.PRIVERIO.Logger;

namespace WELTERIA.PRIVERIO.Authentication.Helpers
{
    /// <summary>
    /// Finds the account MSAL has cached for a username.
    /// </summary>
    public class MsalAccountHelper
    {
        private readonly ILog _log;

        public MsalAccountHelper(ILog log)
        {
            _log = log;
        }

        /// <summary>
        /// Returns the cached account whose username matches, ignoring case, or null when the cache
        /// holds none for it.
        /// </summary>
        public async Task<IAccount> GetAccountByUsernameAsync(IPublicClientApplication clientApp, string username)
        {
            if (string.IsNullOrEmpty(username))
            {
                return null;
            }

            var accounts = await clientApp.GetAccountsAsync();
            var account = accounts?.FirstOrDefault(a => string.Equals(a.Username, username, StringComparison.OrdinalIgnoreCase));

            _log.WriteDebug(account == null
                ? $"No cached MSAL account for {username}"
                : $"Found cached MSAL account for {username}");

            return account;
        }
    }
}
