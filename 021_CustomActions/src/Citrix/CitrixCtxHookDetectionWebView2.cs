/*
 * On machines with a Citrix key in HKLM, makes sure msedgewebview2.exe is listed in the
 * ExcludedImageNames value under the CtxHook key. It creates the key or the value when either is
 * missing. Execute builds a real RegistryHelper and passes it to the static ExecuteInternal, which
 * uses it for every registry read and write. Without the Citrix key, the action returns 0 and
 * writes nothing. Any exception returns 1 after logging the message and stack trace.
 */
using System;
using Microsoft.Win32;
using CustomActions.Helpers;

namespace CustomActions.Citrix
{
    /// <summary>
    /// MSI Action: CitrixCtxHookDetectionWebView2
    /// </summary>
    public class CitrixCtxHookDetectionWebView2
    {
        private readonly IRegistryHelper _registryHelper;

        public CitrixCtxHookDetectionWebView2(IRegistryHelper registryHelper)
        {
            _registryHelper = registryHelper ?? throw new ArgumentNullException(nameof(registryHelper));
        }

        /// <summary>
        /// If CreateSession throws, session is null and the null-conditional calls skip logging.
        /// </summary>
        public static int Execute(string msiHandle)
        {
            IMsiSession session = null!;
            try
            {
                session = MsiSessionFactory.CreateSession(msiHandle);
                var registryHelper = new RegistryHelper();
                return ExecuteInternal(session, registryHelper);
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    session?.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.ERROR);
                }
                return 1;
            }
        }

        public static int ExecuteInternal(IMsiSession session, IRegistryHelper registryHelper)
        {
            try
            {
                session.Log("Starting Custom Action: CitrixCtxHookDetectionWebView2", MsiSession.InstallMessage.INFO);

                // The presence of this key alone decides whether anything is changed. Its contents
                // are not inspected.
                const string citrixPath = @"HKLM\SOFTWARE\Citrix";
                if (!registryHelper.KeyExists(citrixPath))
                {
                    session.Log("Citrix Virtual Desktop Agent not found. No changes made.", MsiSession.InstallMessage.INFO);
                    return 0;
                }

                session.Log("Citrix environment detected.", MsiSession.InstallMessage.INFO);

                const string ctxHookPath = @"HKLM\SOFTWARE\Citrix\CtxHook";

                // An existing key gets its list merged. A missing key is created together with the
                // value.
                if (registryHelper.KeyExists(ctxHookPath))
                {
                    UpdateExcludedImageNames(ctxHookPath, session, registryHelper);
                }
                else
                {
                    CreateCtxHookKey(ctxHookPath, session, registryHelper);
                }

                session.Log("Ending Custom Action: CitrixCtxHookDetectionWebView2", MsiSession.InstallMessage.INFO);
                return 0;
            }
            catch (Exception ex)
            {
                session.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.ERROR);
                }
                return 1;
            }
        }

        /// <summary>
        /// Treats the value as a comma-separated list. For example, "a.exe" becomes
        /// "a.exe,msedgewebview2.exe". A null or empty value is replaced by the single name.
        /// </summary>
        private static void UpdateExcludedImageNames(string ctxHookPath, IMsiSession session, IRegistryHelper registryHelper)
        {
            var existingValue = registryHelper.GetValue(ctxHookPath, "ExcludedImageNames");

            if (!string.IsNullOrEmpty(existingValue))
            {
                // A case-insensitive substring test, so any occurrence of the name, even inside a
                // longer entry, counts as already present and nothing is written.
                if (!existingValue.Contains("msedgewebview2.exe", StringComparison.OrdinalIgnoreCase))
                {
                    var updatedValue = existingValue + ",msedgewebview2.exe";
                    registryHelper.SetValue(ctxHookPath, "ExcludedImageNames", updatedValue, RegistryValueKind.String);
                    session.Log("msedgewebview2.exe added to the ExcludedImageNames list.", MsiSession.InstallMessage.INFO);
                }
                else
                {
                    session.Log("msedgewebview2.exe is already in the ExcludedImageNames list.", MsiSession.InstallMessage.INFO);
                }
            }
            else
            {
                registryHelper.SetValue(ctxHookPath, "ExcludedImageNames", "msedgewebview2.exe", RegistryValueKind.String);
                session.Log("ExcludedImageNames value created with msedgewebview2.exe.", MsiSession.InstallMessage.INFO);
            }
        }

        /// <summary>
        /// Creates the key first because the value is written under it. The value is then set to
        /// just the single name.
        /// </summary>
        private static void CreateCtxHookKey(string ctxHookPath, IMsiSession session, IRegistryHelper registryHelper)
        {
            registryHelper.CreateKey(ctxHookPath);
            registryHelper.SetValue(ctxHookPath, "ExcludedImageNames", "msedgewebview2.exe", RegistryValueKind.String);
            session.Log("CtxHook key and ExcludedImageNames value created with msedgewebview2.exe.", MsiSession.InstallMessage.INFO);
        }
    }
}
