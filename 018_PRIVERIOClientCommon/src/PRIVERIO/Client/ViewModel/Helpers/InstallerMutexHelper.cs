/*
 * Reports whether the installer holds the global mutex by opening the mutex by name and waiting up
 * to maxWaitTime to acquire it; a missing mutex or any exception means the installer is treated as
 * not running.
 */
using System;
using System.Threading;

namespace PRIVERIO.Client.ViewModel.Helpers
{
    public class InstallerMutexHelper
    {
        public static bool IsInstallerRunning(TimeSpan maxWaitTime)
        {
            Mutex installMutex = null;
            bool isInstallerRunning = false;

            try
            {
                installMutex = Mutex.OpenExisting(PRIVERIO.Client.Common.Constants.GlobalInstallerMutex);
                // On a timeout the result is true and nothing is released; when the mutex is
                // acquired, even through AbandonedMutexException, the result stays false and
                // finally releases it.
                isInstallerRunning = !installMutex.WaitOne(maxWaitTime, false);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                isInstallerRunning = false;
            }
            catch (Exception)
            {
                isInstallerRunning = false;
            }
            finally
            {
                if ((installMutex != null) && (isInstallerRunning == false))
                {
                    installMutex.ReleaseMutex();
                }
            }

            return isInstallerRunning;
        }
    }
}
