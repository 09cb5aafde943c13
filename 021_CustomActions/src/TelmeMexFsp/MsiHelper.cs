/*
 * Wraps the native MsiCloseHandle call so callers can release an installer handle; a zero handle
 * is skipped and the native result is ignored.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace CustomActions.TelmeMexFsp
{
    public static class MsiHelper
    {
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiCloseHandle(int hAny);

        public static void CloseHandle(int handle)
        {
            if (handle != 0)
            {
                MsiCloseHandle(handle);
            }
        }
    }
}
