/*
 * Reads the device's Azure AD join records through the native NetGetAadJoinInformation API and
 * copies each one into a managed DSREG_JOIN_INFO list. GetInformation makes two lookups, one with
 * a null tenant id and one with an empty string, and appends whatever each returns. The list can
 * therefore hold zero, one or two entries, and may hold the same join twice. Each native buffer is
 * freed after its struct has been copied, and a failed lookup is logged and adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using WELTERIA.PRIVERIO.Logger;

namespace WELTERIA.PRIVERIO.Authentication.Implementations.WAM
{
    /// <summary>
    /// AAD Domain Information implementation
    /// </summary>
    public class AADDomainInformation : IAADDomain
    {
        private readonly ILog _log;

        public AADDomainInformation(ILog log)
        {
            _log = log;
        }

        public List<DSREG_JOIN_INFO> GetInformation()
        {
            var joinInfoList = new List<DSREG_JOIN_INFO>();

            // First call - check if user is currently logged in
            TryGetJoinInfo(null, joinInfoList);

            // Second call - check if user has logged in before (AzureAD registry key exists)
            TryGetJoinInfo(string.Empty, joinInfoList);

            return joinInfoList;
        }

        /// <summary>
        /// A lookup counts as a success only when it returns 0 and a non-null pointer; only then is
        /// an entry added. A failed lookup adds nothing and does not throw to the caller.
        /// </summary>
        private void TryGetJoinInfo(string tenantId, List<DSREG_JOIN_INFO> joinInfoList)
        {
            nint joinInfoPtr = IntPtr.Zero;
            try
            {
                NetFreeAadJoinInformation(IntPtr.Zero);

                if (NetGetAadJoinInformation(tenantId, out joinInfoPtr) == 0 && joinInfoPtr != IntPtr.Zero)
                {
                    // The struct is copied into managed memory here, before finally frees the
                    // native buffer it was read from.
                    var joinInfo = (DSREG_JOIN_INFO)Marshal.PtrToStructure(joinInfoPtr, new DSREG_JOIN_INFO().GetType());
                    joinInfoList.Add(joinInfo);
                }
            }
            catch (Exception e)
            {
                // A missing DLL or entry point throws at the call and ends up here, so that lookup
                // adds nothing.
                _log.WriteDebug("Unable to get the AAD domain joined information for tenant " + tenantId + ": " + e.Message);
            }
            finally
            {
                // The buffer is freed only when the API handed one back.
                if (joinInfoPtr != IntPtr.Zero)
                {
                    NetFreeAadJoinInformation(joinInfoPtr);
                }
            }
        }

        [DllImport("netapi32.dll", EntryPoint = "NetFreeAadJoinInformation", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern void NetFreeAadJoinInformation(nint pJoinInfo);

        [DllImport("netapi32.dll", EntryPoint = "NetGetAadJoinInformation", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int NetGetAadJoinInformation(string pcszTenantId, out nint ppJoinInfo);
    }
}
