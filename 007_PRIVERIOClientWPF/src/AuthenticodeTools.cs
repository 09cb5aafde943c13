using System;
using System.Runtime.InteropServices;

/// <summary>
/// Checks a file's embedded Authenticode signature with WinVerifyTrust
/// (WINTRUST_ACTION_GENERIC_VERIFY_V2). The values passed come from the enums in ComBinding.cs.
/// </summary>
internal static class AuthenticodeTools
{
    /// <summary>
    /// WinVerifyTrust takes the action id by pointer, so this value is copied into native memory
    /// before the call.
    /// </summary>
    private static readonly Guid WintrustActionGenericVerifyV2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

    // WTD_SAFER_FLAG
    private const uint SaferFlag = 0x00000100;

    /// <summary>
    /// The status comes back as the return value itself, so GetLastError is not needed.
    /// </summary>
    [DllImport("wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
    private static extern uint WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWVTData);

    /// <summary>
    /// True only when WinVerifyTrust returns 0: the file is signed, unaltered and its chain ends in
    /// a trusted root.
    /// </summary>
    public static bool IsTrusted(string fileName)
    {
        // Any nonzero status gives false, including a missing, unreadable or unsigned file.
        return WinVerifyTrust(fileName) == 0;
    }

    private static uint WinVerifyTrust(string fileName)
    {
        var fileInfo = new WintrustFileInfo
        {
            cbStruct = (uint)Marshal.SizeOf<WintrustFileInfo>(),
            pcwszFilePath = fileName,
            hFile = IntPtr.Zero,
            pgKnownSubject = IntPtr.Zero
        };

        // The three blocks are freed in reverse order when the method ends, after the finally
        // below has run. The native path string is therefore released while its block still
        // exists.
        using var guidPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf<Guid>()), AllocMethod.HGlobal);
        using var fileInfoPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf<WintrustFileInfo>()), AllocMethod.HGlobal);
        using var dataPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf<WintrustData>()), AllocMethod.HGlobal);

        Marshal.StructureToPtr(WintrustActionGenericVerifyV2, guidPtr.Pointer, false);
        // fDeleteOld is false because the block is freshly allocated. Marshaling the LPWStr field
        // allocates a native copy of the path that only DestroyStructure below frees.
        Marshal.StructureToPtr(fileInfo, fileInfoPtr.Pointer, false);
        try
        {
            // pFile points at the native copy of the file info, so that block must stay allocated
            // until WinVerifyTrust returns. StateAction.Ignore with no state handle means no
            // closing call is needed.
            var data = new WintrustData
            {
                cbStruct = (uint)Marshal.SizeOf<WintrustData>(),
                pPolicyCallbackData = IntPtr.Zero,
                pSIPClientData = IntPtr.Zero,
                dwUIChoice = UiChoice.NoUI,
                fdwRevocationChecks = RevocationCheckFlags.None,
                dwUnionChoice = UnionChoice.File,
                pFile = fileInfoPtr.Pointer,
                dwStateAction = StateAction.Ignore,
                hWVTStateData = IntPtr.Zero,
                pwszURLReference = IntPtr.Zero,
                dwProvFlags = SaferFlag,
                dwUIContext = UIContext.Execute,
                pSignatureSettings = IntPtr.Zero
            };
            // This structure holds only pointers, integers and enums, so it owns no native
            // allocations and needs no DestroyStructure.
            Marshal.StructureToPtr(data, dataPtr.Pointer, false);

            return WinVerifyTrust(IntPtr.Zero, guidPtr.Pointer, dataPtr.Pointer);
        }
        finally
        {
            Marshal.DestroyStructure<WintrustFileInfo>(fileInfoPtr.Pointer);
        }
    }

    /// <summary>
    /// Field order must match WINTRUST_FILE_INFO, and Unicode matches the wide path the API
    /// expects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct WintrustFileInfo
    {
        public uint cbStruct;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pcwszFilePath;
        public IntPtr hFile;
        public IntPtr pgKnownSubject;
    }

    /// <summary>
    /// Field order and widths must match WINTRUST_DATA, so each enum type must marshal as a 32-bit
    /// value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct WintrustData
    {
        public uint cbStruct;
        public IntPtr pPolicyCallbackData;
        public IntPtr pSIPClientData;
        public UiChoice dwUIChoice;
        public RevocationCheckFlags fdwRevocationChecks;
        public UnionChoice dwUnionChoice;
        public IntPtr pFile;
        public StateAction dwStateAction;
        public IntPtr hWVTStateData;
        public IntPtr pwszURLReference;
        public uint dwProvFlags;
        public UIContext dwUIContext;
        public IntPtr pSignatureSettings;
    }

    /// <summary>
    /// Frees native memory with the method it was allocated with.
    /// </summary>
    private sealed class UnmanagedPointer : IDisposable
    {
        private readonly AllocMethod _method;

        public IntPtr Pointer { get; private set; }

        public UnmanagedPointer(IntPtr pointer, AllocMethod method)
        {
            Pointer = pointer;
            _method = method;
        }

        public void Dispose()
        {
            // Zero marks a pointer already freed, so a second Dispose does nothing.
            if (Pointer == IntPtr.Zero)
            {
                return;
            }

            if (_method == AllocMethod.HGlobal)
            {
                Marshal.FreeHGlobal(Pointer);
            }
            else if (_method == AllocMethod.CoTaskMem)
            {
                Marshal.FreeCoTaskMem(Pointer);
            }

            Pointer = IntPtr.Zero;
        }
    }
}
