using CustomActions;
using CustomActions.Actions;
using CustomActions.Helpers;
using System;
using System.Diagnostics;


namespace CustomActions.Uninstall
{


    /// <summary>
    /// Removes the previously installed version by running msiexec with the uninstall value stored
    /// under the product's HKLM key. It reports 0 only when msiexec exits with 0.
    /// </summary>
    public class UninstallPreviousVersionHandler
    {
        private readonly IRegistryHelper _registryHelper;
        private readonly IProcessFactory _processFactory;

        public UninstallPreviousVersionHandler(IRegistryHelper registryHelper, IProcessFactory processFactory)
        {
            // Both dependencies are required; a null one throws here, before any install step
            // runs.
            _registryHelper = registryHelper ?? throw new ArgumentNullException(nameof(registryHelper));
            _processFactory = processFactory ?? throw new ArgumentNullException(nameof(processFactory));
        }

        public static int Execute(string msiHandle)
        {
            IMsiSession session = null!;
            try
            {
                session = MsiSessionFactory.CreateSession(msiHandle);
                var handler = new UninstallPreviousVersionHandler(new RegistryHelper(), new ProcessFactory());
                return handler.UninstallPreviousVersion(session);
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception in UninstallPreviousVersionHandler: " + ex.Message, MsiSession.InstallMessage.ERROR);
                return 1;
            }
        }

        public int UninstallPreviousVersion(IMsiSession session)
        {
            try
            {

                // Log the start of the custom action execution
                session.Log("Starting Custom Action: UninstallPreviousVersion", MsiSession.InstallMessage.INFO);

                // Define the registry path-value for the product
                string productKeyName = "HKLM\\SOFTWARE\\TelmeMex\\Cloud Drive Mapper";

                // Retrieve the "UninstallString" value from the registry
                string uninstallString = _registryHelper.GetValue(productKeyName, "UninstallString");

                // Check if the UninstallString was successfully retrieved
                if (!string.IsNullOrEmpty(uninstallString))
                {
                    // Log the retrieved value for debugging purposes
                    session.Log("UninstallString found: " + uninstallString, MsiSession.InstallMessage.INFO);

                    // Ensure /x is provided as parameter to msiexec.exe
                    string msiArguments = "/x " + "\"" + uninstallString.Replace("\"", string.Empty) + "\"" + " REBOOT=ReallySuppress" + " /qb";


                    // The built arguments are, for example, /x "{X}" REBOOT=ReallySuppress /qb,
                    // whether the stored value is {X} or "{X}". Quotes are stripped and added back
                    // once. ReallySuppress stops the nested uninstall from restarting the machine,
                    // and /qb limits it to basic progress UI.
                    session.Log("Prepared msiexec arguments: " + msiArguments, MsiSession.InstallMessage.INFO);

                    // Calling the msiexec.exe to run the uninstall process for the previous version
                    IProcess process = _processFactory.CreateProcess("msiexec.exe", msiArguments);
                    process.Start();
                    // Blocks with no timeout until msiexec ends, so the ExitCode read below is
                    // final.
                    process.WaitForExit();

                    // Check the exit code to determine if the uninstallation was successful
                    if (process.ExitCode == 0)
                    {
                        session.Log("Uninstallation completed successfully.", MsiSession.InstallMessage.INFO);
                        // Set only on exit code 0; any nonzero code, including 3010 (success,
                        // restart required), takes the failure branch.
                        session.SetProperty("PreviousPRIVERIOVersionRemoved", "1");
                        return 0; // Return success status
                    }
                    else
                    {
                        // Log failure with the exit code
                        session.Log($"Uninstallation failed with exit code: {process.ExitCode}", MsiSession.InstallMessage.INFO);
                        return 1; // Return error status
                    }
                }
                else
                {
                    // Log if the UninstallString is missing in the registry
                    session.Log("UninstallString not found in the registry path: " + productKeyName, MsiSession.InstallMessage.INFO);
                    // A missing or empty value counts as failure here, not as nothing to remove.
                    return 1; // Return error status
                }
            }
            catch (Exception ex)
            {
                // Log any unhandled exceptions that occur during execution
                if (session is not null)
                {
                    // Checks for null because an exception may come from code that runs before
                    // logging is possible.
                    session.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                }

                if (!string.IsNullOrEmpty(ex.StackTrace) && session is not null)
                {
                    session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                }
                // Return error status if an exception occurs
                return 1;
            }
        }
    }
}
