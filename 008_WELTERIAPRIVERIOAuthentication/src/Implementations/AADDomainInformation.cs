using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.Logger;
using System.Runtime.InteropServices;

namespace WELTERIA.PRIVERIO.Authentication.Implementations
{
    /// <summary>
    /// Reads the device's cloud directory join state through the native NetGetAadJoinInformation
    /// call.
    /// </summary>
    public class AADDomainInformation : Interfaces.IAADDomain
    {
        /// <summary>
        /// Helper class for LOGGING
        /// </summary>
        private readonly ILog _log;

        public AADDomainInformation(ILog log)
        {
            _log = log;
        }

        /// <summary>
        /// Gets the Azure Active Domain information for the device the authentication client is running on.
        /// 
        /// This is a wrapper function around the WinAPI function grouped under NETAPI32.DLL 
        ///  - https://learn.microsoft.com/en-gb/windows/win32/api/lmjoin/nf-lmjoin-netfreeaadjoininformation
        ///  - https://learn.microsoft.com/en-us/windows/win32/api/lmjoin/nf-lmjoin-netgetaadjoininformation
        /// </summary>
        /// <returns></returns>
        public Interfaces.DSREG_JOIN_INFO GetInformation()
        {
            IntPtr pAadJoinInfo = IntPtr.Zero;
            Interfaces.DSREG_JOIN_INFO dsregJoinInfo = new();

            // Called with a null pointer, so it frees no earlier join data.
            NetFreeAadJoinInformation(IntPtr.Zero);


            // A null tenant id asks for the device-wide join rather than one tenant's join.
            var networkResponse = NetGetAadJoinInformation(null, out pAadJoinInfo);
            // Any nonzero status throws; AADUserInformation catches this and reports no join
            // information.
            if (networkResponse != 0)
            {
                throw new Exception("Error getting to the AadJoinedInformation");
            }

            try
            {
                // Copies the native structure into managed memory. If the copy fails, the error is
                // only logged and the empty default structure is returned, which callers cannot
                // tell apart from real data.
                dsregJoinInfo = (Interfaces.DSREG_JOIN_INFO)Marshal.PtrToStructure(pAadJoinInfo, dsregJoinInfo.GetType());
            }
            catch (Exception ex)
            {
                _log.WriteDebug($"Unable to get the AAD domain joined information: {ex.Message}");
            }

            return dsregJoinInfo;
        }

        /// <summary>
        /// Frees up memory that was allocated for a DSREG_JOIN_INFO structure by the <see cref="NetGetAadJoinInformation(string, out IntPtr)"/> method.
        /// </summary>
        /// <param name="pJoinInfo"></param>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern void NetFreeAadJoinInformation(IntPtr pJoinInfo);

        /// <summary>
        /// Gets the Azure Active Directory join status information. This is a wrapper function around some Windows API Calls
        /// </summary>
        /// <param name="pcszTenantId">An optional pointer to a NULL-terminated Unicode string that contains the tenant identifier for which AAD join information is requested. If NULL, the function returns information about the device wide AAD join.</param>
        /// <param name="ppJoinInfo">A pointer to a DSREG_JOIN_INFO structure that receives the AAD join status information. The client must call <see cref="NetFreeAadJoinInformation(IntPtr)"/> to free this memory.</param>
        /// <returns>If the function succeeds, it returns NO_ERROR.</returns>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int NetGetAadJoinInformation(string? pcszTenantId, out IntPtr ppJoinInfo);
    }
}
