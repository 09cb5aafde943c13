/*
 * Declares for the WAM namespace the same managed layout of the native join information. There is
 * no matching enum here, so the join type is compared as a raw int.
 */
using System.Runtime.InteropServices;

namespace WELTERIA.PRIVERIO.Authentication.Interfaces.WAM
{
    /// <summary>
    /// Managed layout of the native DSREG_JOIN_INFO structure (lmjoin.h) returned by NetGetAadJoinInformation.
    /// joinType is 0 (unknown), 1 (device joined) or 2 (workplace joined).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DSREG_JOIN_INFO
    {
        public int joinType;
        /// <summary>
        /// A native pointer left unmarshalled; only the string fields are copied.
        /// </summary>
        public IntPtr pJoinCertificate;
        /// <summary>
        /// Each of these LPWStr fields becomes a managed string, which is null when the native
        /// pointer is null.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)] public string DeviceId;
        [MarshalAs(UnmanagedType.LPWStr)] public string IdpDomain;
        [MarshalAs(UnmanagedType.LPWStr)] public string TenantId;
        [MarshalAs(UnmanagedType.LPWStr)] public string JoinUserEmail;
        [MarshalAs(UnmanagedType.LPWStr)] public string TenantDisplayName;
        [MarshalAs(UnmanagedType.LPWStr)] public string MdmEnrollmentUrl;
        [MarshalAs(UnmanagedType.LPWStr)] public string MdmTermsOfUseUrl;
        [MarshalAs(UnmanagedType.LPWStr)] public string MdmComplianceUrl;
        [MarshalAs(UnmanagedType.LPWStr)] public string UserSettingSyncUrl;
        /// <summary>
        /// Points to the native user information and stays a raw pointer.
        /// </summary>
        public IntPtr pUserInfo;
    }
}
