// Stand-in for the installer runtime's MsiSession: the Advanced Installer custom-action wrapper over
// msi.dll (MsiGetProperty / MsiSetProperty / MsiProcessMessage / MsiCreateRecord on the install handle
// that msiexec passes to each custom action). msiexec and msi.dll can't be had here, so this keeps
// each install's properties in memory, keyed by the handle string (every session built on the same
// handle sees the same properties, as with the real engine), and writes the log to the file that the
// MsiLogFileLocation property names (%TEMP%\MSI<handle>.LOG unless set before). Only the members
// 021_CustomActions uses, and Properties for the host (examples/MsiHost plays msiexec).
using System.Collections.Concurrent;

namespace CustomActions
{
    public class MsiSession : IMsiSession
    {
        /// <summary>Message types of MsiProcessMessage (INSTALLMESSAGE_ERROR / WARNING / INFO).</summary>
        public enum InstallMessage : uint
        {
            ERROR = 0x01000000,
            WARNING = 0x02000000,
            INFO = 0x04000000
        }

        /// <summary>Return values a custom action hands back to msiexec.</summary>
        public enum ExitCodes
        {
            ERROR_SUCCESS = 0,
            ERROR_INSTALL_FAILURE = 1603
        }

        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, string>> Installs = new();
        private static readonly object LogLock = new();
        private static int _lastRecordHandle;

        private readonly ConcurrentDictionary<string, string> _properties;

        public MsiSession(string aMsiHandle)
        {
            _properties = Installs.GetOrAdd(aMsiHandle ?? string.Empty, _ => new ConcurrentDictionary<string, string>());
            _properties.TryAdd("MsiLogFileLocation", Path.Combine(Path.GetTempPath(), $"MSI{aMsiHandle}.LOG"));
        }

        /// <summary>The install's whole property table, as msiexec holds it; custom actions use GetProperty.</summary>
        public IReadOnlyDictionary<string, string> Properties => _properties;

        /// <summary>The value a deferred action receives through the CustomActionData property.</summary>
        public string CustomActionData => GetProperty("CustomActionData");

        /// <summary>An unset property reads as the empty string, as with MsiGetProperty.</summary>
        public string GetProperty(string propertyName)
        {
            return _properties.TryGetValue(propertyName, out var value) ? value : string.Empty;
        }

        public void SetProperty(string propertyName, string value)
        {
            _properties[propertyName] = value ?? string.Empty;
        }

        public void Log(string message, InstallMessage messageType)
        {
            lock (LogLock)
            {
                File.AppendAllText(GetProperty("MsiLogFileLocation"), $"{DateTime.Now:HH:mm:ss} {messageType}: {message}{Environment.NewLine}");
            }
        }

        /// <summary>No installer UI runs here, so there is no window to own dialogs.</summary>
        public IntPtr GetMsiWindowHandle()
        {
            return IntPtr.Zero;
        }

        /// <summary>Hands out a new non-zero record handle, as MsiCreateRecord does.</summary>
        public int CreateRecord(int fieldCount)
        {
            return Interlocked.Increment(ref _lastRecordHandle);
        }
    }
}
