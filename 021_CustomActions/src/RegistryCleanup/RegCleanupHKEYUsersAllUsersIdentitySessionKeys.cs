/*
 * Clears per-user product data for every profile under HKEY_USERS. In each profile's
 * Software\TelmeMex\Cloud Drive Mapper key it removes the Identity and SessionData subtrees, then
 * deletes the whole key unless an AutoAuth subkey is present. The static entry builds a real
 * session and registry helper and hands both to the instance method, which takes any IMsiSession
 * and uses the injected helper for every lookup and deletion. Both layers return 0 on success and
 * 1 on any exception.
 */
using CustomActions.Helpers;
using System;

namespace CustomActions.RegistryCleanup
{
    public class RegCleanupHKEYUsersAllUsersIdentitySessionKeys
    {
        private readonly IRegistryHelper _registryHelper;

        public RegCleanupHKEYUsersAllUsersIdentitySessionKeys(IRegistryHelper registryHelper)
        {
            // A null helper is rejected here, so the instance method can use the field without
            // checking it.
            _registryHelper = registryHelper ?? throw new ArgumentNullException(nameof(registryHelper));
        }

        public static int CleanupRegistryKeys(string msiHandle)
        {
            MsiSession session = null;
            try
            {
                session = new MsiSession(msiHandle);
                var customActionClass = new RegCleanupHKEYUsersAllUsersIdentitySessionKeys(new RegistryHelper());
                // If the MsiSession constructor throws, session is still null, so the catch logs
                // nothing but still returns 1.
                return customActionClass.CleanupRegistryKeysInternal(session);
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);

                return 1; // Return on failure 
            }
        }

        public int CleanupRegistryKeysInternal(IMsiSession session)
        {
            try
            {
                session.Log("Starting Custom Action: RegCleanup_HKEY_Users_AllUsersIdentitySessionKeys", MsiSession.InstallMessage.INFO);

                // Get the HKEY_USERS Subkeys count
                var mainKeyNames = _registryHelper.GetSubKeyNames(@"HKEY_USERS\");

                // With no profiles at all, the method returns 0 without writing the Ending log
                // line.
                if (mainKeyNames.Length == 0)
                {
                    session.Log("No subkeys found under HKEY_USERS. Skipping cleanup.", MsiSession.InstallMessage.INFO);
                    return 0;
                }

                foreach (var mainKeyName in mainKeyNames)
                {
                    // For a profile named X, this gives HKEY_USERS\X\Software\TelmeMex\Cloud Drive
                    // Mapper.
                    var userSubKey = @"HKEY_USERS\" + mainKeyName + @"\Software\TelmeMex\Cloud Drive Mapper";  // Software\TelmeMex\Cloud Drive Mapper
                    session.Log("Checking registry path: " + userSubKey, MsiSession.InstallMessage.INFO);
                    // The key is opened writable because subkeys are deleted through it; null
                    // means this profile has no product key, so it is skipped.
                    using (var parentKey = _registryHelper.OpenSubKey(userSubKey, true))
                    {
                        if (parentKey is null)
                        {
                            session.Log("Registry path does not exist for user: " + mainKeyName + ". Skipping.", MsiSession.InstallMessage.INFO);
                            continue;
                        }

                        session.Log("Processing registry path: " + userSubKey, MsiSession.InstallMessage.INFO);
                        // Identity and SessionData are removed before the AutoAuth check, so they
                        // go even when the key itself is kept.
                        DeleteSubKeyIfExists(parentKey, "Identity", session, mainKeyName);
                        DeleteSubKeyIfExists(parentKey, "SessionData", session, mainKeyName);

                        // Delete the whole key unless an AutoAuth subkey exists
                        using (var autoAuthSubKey = parentKey.OpenSubKey("AutoAuth", false))
                        {
                            if (autoAuthSubKey is null)
                            {
                                // Deletes the whole tree by full path through the helper,
                                // including any other subkeys and values, while parentKey is still
                                // open.
                                _registryHelper.DeleteSubKeyTree(userSubKey);
                                session.Log("Deleted Cloud Drive Mapper key for user " + mainKeyName + ".", MsiSession.InstallMessage.INFO);
                            }
                        }
                    }
                }
                session.Log("Ending Custom Action: RegCleanup_HKEY_Users_AllUsersIdentitySessionKeys", MsiSession.InstallMessage.INFO);
                return 0;
            }
            catch (Exception ex)
            {
                // Log any unhandled exceptions
                if (session is not null)
                {
                    session.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                }
                // An exception in one profile ends the loop, so later profiles are left untouched
                // while deletions already made in earlier profiles remain.
                return 1; // Return error on failure
            }
        }

        /// <summary>
        /// The userSubKey argument holds the profile name and is used only in log text; the child
        /// is opened only to test that it exists, and the deletion runs on the parent.
        /// </summary>
        private void DeleteSubKeyIfExists(IRegistryKey parentKey, string subKeyName,
            IMsiSession session, string userSubKey)
        {
            using (var subKey = parentKey.OpenSubKey(subKeyName, true))
            {
                if (subKey is not null)
                {
                    session.Log($"Deleting {subKeyName} key for user {userSubKey}.", MsiSession.InstallMessage.INFO);
                    parentKey.DeleteSubKeyTree(subKeyName);
                }
            }
        }
    }
}
