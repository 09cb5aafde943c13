using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Verifies a file's embedded Authenticode signature with WinVerifyTrust and reports the signer
/// certificate's subject. Off Windows no signature can be verified, so every file is refused.
/// </summary>
public sealed class AuthenticodeSignatureVerifier : IAuthenticodeSignatureVerifier
{
    public ArtifactSignatureResult Verify(string filePath)
    {
        // A missing path is refused before the platform check, so the reason names the file even
        // off Windows.
        if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
        {
            return ArtifactSignatureResult.Invalid(
                "artifact-signature-file-missing",
                $"File '{filePath}' does not exist.");
        }

        if (!OperatingSystem.IsWindows())
        {
            return ArtifactSignatureResult.Invalid(
                "artifact-signature-platform-unsupported",
                "Authenticode verification requires Windows.");
        }

        var trustResult = NativeMethods.VerifyEmbeddedSignature(filePath);
        // Any nonzero result is refused. The int prints as eight hex digits, so -1 shows as
        // 0xFFFFFFFF.
        if (trustResult != 0)
        {
            return ArtifactSignatureResult.Invalid(
                "artifact-signature-untrusted",
                $"WinVerifyTrust rejected '{filePath}' with 0x{trustResult:X8}.");
        }

        // The signer is read only after WinVerifyTrust accepted the file, so the subject reported
        // is that of a verified signature.
        string subject;
        try
        {
            // X509CertificateLoader has no Authenticode form; this is still the way to read the signer.
#pragma warning disable SYSLIB0057
            using var signer = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));
#pragma warning restore SYSLIB0057
            subject = signer.Subject;
        }
        catch (CryptographicException ex)
        {
            return ArtifactSignatureResult.Invalid(
                "artifact-signature-signer-unreadable",
                $"Signer certificate of '{filePath}' could not be read: {ex.Message}");
        }

        return ArtifactSignatureResult.Valid(subject);
    }

    private static class NativeMethods
    {
        /// <summary>
        /// The generic Authenticode verify action of WinVerifyTrust.
        /// </summary>
        private static readonly Guid WintrustActionGenericVerifyV2 = new("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        /// <summary>
        /// No UI, so the call never shows a dialog from the service.
        /// </summary>
        private const uint WtdUiNone = 2;
        /// <summary>
        /// No revocation checks are made.
        /// </summary>
        private const uint WtdRevokeNone = 0;
        private const uint WtdChoiceFile = 1;
        /// <summary>
        /// No state handle is kept, so no closing call to WinVerifyTrust is needed afterwards.
        /// </summary>
        private const uint WtdStateActionIgnore = 0;
        private const uint WtdSaferFlag = 0x100;

        /// <summary>
        /// Field order and types must match the native struct, since Sequential layout and cbStruct
        /// depend on it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WintrustFileInfo
        {
            public uint cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WintrustData
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice;
            public uint fdwRevocationChecks;
            public uint dwUnionChoice;
            public IntPtr pFile;
            public uint dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
            public IntPtr pSignatureSettings;
        }

        [DllImport("wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, ref WintrustData pWVTData);

        /// <summary>
        /// Returns 0 when the file's embedded signature is valid and chains to a trusted root.
        /// </summary>
        public static int VerifyEmbeddedSignature(string filePath)
        {
            var fileInfo = new WintrustFileInfo
            {
                cbStruct = (uint)Marshal.SizeOf<WintrustFileInfo>(),
                pcwszFilePath = filePath,
                hFile = IntPtr.Zero,
                pgKnownSubject = IntPtr.Zero
            };

            // WinVerifyTrust takes the file info by pointer, so it is copied into unmanaged memory
            // that lives until the finally block.
            var fileInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf<WintrustFileInfo>());
            try
            {
                // fDeleteOld is false because the block is freshly allocated and holds nothing to
                // free.
                Marshal.StructureToPtr(fileInfo, fileInfoPtr, false);
                var data = new WintrustData
                {
                    cbStruct = (uint)Marshal.SizeOf<WintrustData>(),
                    dwUIChoice = WtdUiNone,
                    fdwRevocationChecks = WtdRevokeNone,
                    dwUnionChoice = WtdChoiceFile,
                    pFile = fileInfoPtr,
                    dwStateAction = WtdStateActionIgnore,
                    dwProvFlags = WtdSaferFlag
                };

                return WinVerifyTrust(IntPtr.Zero, WintrustActionGenericVerifyV2, ref data);
            }
            finally
            {
                // DestroyStructure frees the path string that StructureToPtr marshalled, and
                // FreeHGlobal alone would leave it behind. It must come before the block is freed.
                Marshal.DestroyStructure<WintrustFileInfo>(fileInfoPtr);
                Marshal.FreeHGlobal(fileInfoPtr);
            }
        }
    }
}
