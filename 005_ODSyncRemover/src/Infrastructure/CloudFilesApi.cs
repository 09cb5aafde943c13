/*
 * Wraps native Windows calls used to tear down a Cloud Filter sync root: unregistering it,
 * removing a directory while keeping its Win32 error code, and stripping a cloud reparse point.
 * ClearReparsePoint first checks the reparse-point attribute, then opens the path itself rather
 * than its target. It reads the stored tag and deletes the reparse point only when that tag
 * belongs to the cloud family. The handle and unmanaged buffers are released in finally blocks,
 * and failures are logged at debug level and reported as false instead of thrown.
 */
using System.Runtime.InteropServices;
using WELTERIA.PRIVERIO.Logger;
using ODSyncRemover.Interfaces;
using ODSyncRemover.Native;

namespace ODSyncRemover.Infrastructure;

/// <summary>
/// Production implementation of <see cref="ICloudFilesApi"/>. Wraps the CfAPI P/Invoke for
/// the per-site Cloud Filter unregister, plus the kernel32 helpers used to remove the
/// now-leftover plain directory and clear the residual Cloud Filter reparse point.
/// </summary>
internal sealed class CloudFilesApi : ICloudFilesApi
{
    private readonly ILog _log;

    private const int FsctlGetReparsePoint = 0x000900A8;
    private const int MaximumReparseDataBufferSize = 16 * 1024;
    /// <summary>
    /// A tag counts as cloud when it equals IoReparseTagCloud after the IoReparseTagCloudMask bits
    /// are cleared: 0x9000101A &amp; ~0x0000F000 = 0x9000001A matches, while 0x9000001B does not.
    /// </summary>
    private const uint IoReparseTagCloud = 0x9000001A;
    private const uint IoReparseTagCloudMask = 0x0000F000;

    public CloudFilesApi(ILog log) => _log = log;

    /// <summary>
    /// Returns the native result unchanged, leaving its interpretation to the caller.
    /// </summary>
    public int UnregisterSyncRoot(string mountPoint)
        => NativeMethods.CfUnregisterSyncRoot(mountPoint);

    public bool RemoveDirectory(string path, out int lastError)
    {
        var success = NativeMethods.RemoveDirectoryW(path);
        // The error is read straight after the call, before any other call can overwrite it;
        // success reports 0.
        lastError = success ? 0 : Marshal.GetLastWin32Error();
        return success;
    }

    /// <summary>
    /// If <paramref name="path"/> carries the reparse-point attribute, deletes the Cloud Filter
    /// reparse point from it. Paths without a reparse point are left alone and reported as cleared.
    /// </summary>
    public bool ClearReparsePoint(string path)
    {
        try
        {
            // A path with no reparse attribute, or whose attributes cannot be read (for example
            // because it no longer exists), is reported as cleared.
            if (!HasReparsePointFlag(path))
            {
                return true;
            }

            // FILE_FLAG_OPEN_REPARSE_POINT makes the handle refer to the reparse point rather than
            // to what it redirects to, and FILE_FLAG_BACKUP_SEMANTICS is required to open a
            // directory; the broad sharing flags let the open succeed while other handles are
            // open.
            var handle = NativeMethods.CreateFileW(
                path,
                NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE,
                NativeMethods.FILE_SHARE_READ | NativeMethods.FILE_SHARE_WRITE | NativeMethods.FILE_SHARE_DELETE,
                IntPtr.Zero,
                NativeMethods.OPEN_EXISTING,
                NativeMethods.FILE_FLAG_OPEN_REPARSE_POINT | NativeMethods.FILE_FLAG_BACKUP_SEMANTICS,
                IntPtr.Zero);

            if (handle == new IntPtr(NativeMethods.INVALID_HANDLE_VALUE))
            {
                var err = Marshal.GetLastWin32Error();
                _log.WriteDebug("Failed to open reparse point {0} (error 0x{1:X8}).", null, nameof(ClearReparsePoint), path, err);
                return false;
            }

            try
            {
                // Only a Cloud Filter tag (IO_REPARSE_TAG_CLOUD or one of its variants) is removed;
                // other reparse points (links, dedup) are kept.
                var reparseTag = ReadReparseTag(handle);
                if ((reparseTag & ~IoReparseTagCloudMask) != IoReparseTagCloud)
                {
                    _log.WriteDebug("Reparse point of {0} is not a Cloud Filter one (tag 0x{1:X8}), kept.", null, nameof(ClearReparsePoint), path, reparseTag);
                    return false;
                }

                // FSCTL_DELETE_REPARSE_POINT takes only the header: the tag must match the one on
                // disk and the data length must be 0.
                var tagData = new NativeMethods.ReparseDataBuffer
                {
                    ReparseTag = reparseTag,
                    ReparseDataLength = 0,
                    Reserved = 0,
                };

                var tagBufSize = Marshal.SizeOf(tagData);
                var tagBuf = Marshal.AllocHGlobal(tagBufSize);
                try
                {
                    // fDeleteOld is false because the unmanaged block is freshly allocated and
                    // holds no earlier structure.
                    Marshal.StructureToPtr(tagData, tagBuf, fDeleteOld: false);

                    var ok = NativeMethods.DeviceIoControl(
                        handle,
                        NativeMethods.FSCTL_DELETE_REPARSE_POINT,
                        tagBuf,
                        (uint)tagBufSize,
                        IntPtr.Zero,
                        0,
                        out _,
                        IntPtr.Zero);

                    if (ok)
                    {
                        _log.WriteDebug("Cleared Cloud Filter reparse point from {0}", null, nameof(ClearReparsePoint), path);
                        return true;
                    }

                    var err = Marshal.GetLastWin32Error();
                    _log.WriteDebug("FSCTL_DELETE_REPARSE_POINT failed for {0} (error 0x{1:X8}).", null, nameof(ClearReparsePoint), path, err);
                    return false;
                }
                finally
                {
                    // Freed whether or not the ioctl succeeded; the outer finally closes the
                    // handle after this.
                    Marshal.FreeHGlobal(tagBuf);
                }
            }
            finally
            {
                NativeMethods.CloseHandle(handle);
            }
        }
        catch (Exception ex)
        {
            _log.WriteDebug("Exception clearing reparse point from {0}: {1}", null, nameof(ClearReparsePoint), path, ex.Message);
            return false;
        }
    }

    // Cloud placeholders may carry any of the cloud tag variants, so the tag is read from disk.
    private static uint ReadReparseTag(IntPtr handle)
    {
        var buf = Marshal.AllocHGlobal(MaximumReparseDataBufferSize);
        try
        {
            var ok = NativeMethods.DeviceIoControl(
                handle,
                FsctlGetReparsePoint,
                IntPtr.Zero,
                0,
                buf,
                (uint)MaximumReparseDataBufferSize,
                out _,
                IntPtr.Zero);
            // The first four bytes of the returned reparse data buffer hold the tag.
            return ok ? (uint)Marshal.ReadInt32(buf) : 0u;
        }
        finally
        {
            Marshal.FreeHGlobal(buf);
        }
    }

    private static bool HasReparsePointFlag(string path)
    {
        try
        {
            // Level 0 requests the standard attribute information; a failed call (missing path, no
            // access) counts as no flag.
            if (NativeMethods.GetFileAttributesEx(path, 0, out var data))
            {
                return (data.dwFileAttributes & NativeMethods.FILE_ATTRIBUTE_REPARSE_POINT) != 0;
            }

            return false;
        }
        catch
        {
            return false;
        }
    }
}
