/*
 * Declares the join-type enum and the sequential Unicode struct that marshals the native join
 * information. Field order and types must match the native structure exactly.
 */
using System.Runtime.InteropServices;

namespace WELTERIA.PRIVERIO.Authentication.Interfaces
{
    /// <summary>
    /// The join type values NetGetAadJoinInformation reports in <see cref="DSREG_JOIN_INFO.joinType"/>.
    /// </summary>
    public enum DSREG_JOIN_TYPE
    {
        /// <summary>
        /// These numbers match the native values, so joinType can be cast to this enum.
        /// </summary>
        DSREG_UNKNOWN_JOIN = 0,
        DSREG_DEVICE_JOIN = 1,
        DSREG_WORKPLACE_JOIN = 2
    }

    /// <summary>
    /// Managed layout of the native DSREG_JOIN_INFO structure (lmjoin.h) returned by NetGetAadJoinInformation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DSREG_JOIN_INFO
    {
        /// <summary>
        /// Kept as an int so the field stays four bytes; cast it to DSREG_JOIN_TYPE to compare.
        /// </summary>
        public int joinType;
        /// <summary>
        /// A raw pointer that marshalling doesn't follow.
        /// </summary>
        public IntPtr pJoinCertificate;
        /// <summary>
        /// Each LPWStr field is copied into a managed string, which is null when the native pointer
        /// is null.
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
        /// Points to the native user information and, like pJoinCertificate, stays unmarshalled.
        /// </summary>
        public IntPtr pUserInfo;
    }
}
