/*
 * Reports facts about the host operating system as flags or labelled text. IsWindowsServer asks
 * the Win32 version API, through a marshalled OSVERSIONINFOEX, whether the product type equals
 * workstation. GetOSVersion and GetOSPlatform return strings prefixed with a label.
 * GetWindowsVersion turns a version number into a Windows release name by comparing it with build
 * thresholds.
 */
using System;
using System.Runtime.InteropServices;

namespace PRIVERIO.Client.Common.Helpers;

#pragma warning disable SA1008 // Opening parenthesis should be spaced correctly - this doesn't make any sense in structs

public class EnvironmentHelper
{
    /// <summary>
    /// Sequential Unicode layout lets the struct be passed by reference to the native version
    /// check, so the field order and the 128-character inline string must stay as they are.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct OSVERSIONINFOEX
    {
        public uint OSVersionInfoSize;
        public uint MajorVersion;
        public uint MinorVersion;
        public uint BuildNumber;
        public uint PlatformId;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string CSDVersion;
        public ushort ServicePackMajor;
        public ushort ServicePackMinor;
        public ushort SuiteMask;
        public ProductType ProductType;
        public byte Reserved;
    }

    /// <summary>
    /// Byte-sized so that it fills the single-byte product type slot in the struct.
    /// </summary>
    private enum ProductType : byte
    {
        VER_NT_WORKSTATION = 1,
        VER_NT_DOMAIN_CONTROLLER = 2,
        VER_NT_SERVER = 3,
    }

    [DllImport("kernel32.dll")]
    private static extern ulong VerSetConditionMask(ulong conditionMask, uint typeMask, byte condition);

    [DllImport("kernel32.dll")]
    private static extern bool VerifyVersionInfoW([In]ref OSVERSIONINFOEX versionInformation, uint typeMask, ulong conditionMask);

    /// <summary>
    /// Returns true when the machine is not a workstation, so a domain controller also counts as a
    /// server. Only the product type is compared, using an equality condition built by
    /// VerSetConditionMask.
    /// </summary>
    public static bool IsWindowsServer()
    {
        // The size field must hold the marshalled struct size, or the native call does not accept
        // the struct.
        var osVersionInfo = new OSVERSIONINFOEX
        {
            OSVersionInfoSize = (uint)Marshal.SizeOf(typeof(OSVERSIONINFOEX)),
            ProductType = ProductType.VER_NT_WORKSTATION
        };

        const uint VER_PRODUCT_TYPE = 0x0000080;
        const uint VER_EQUAL = 1;

        ulong conditionMask = VerSetConditionMask(0, VER_PRODUCT_TYPE, (byte)VER_EQUAL);

        // VerifyVersionInfoW returns false when the product type does not match workstation, and
        // the result is inverted.
        return !VerifyVersionInfoW(ref osVersionInfo, VER_PRODUCT_TYPE, conditionMask);
    }

    // Method to get OS version information
    public static string GetOSVersion()
    {
        // Any exception becomes an "Error retrieving OS version" string, so callers always get
        // text back.
        try
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // On Windows the release name replaces the raw version string; for example,
                // version 10.0.19045 on a non-server system gives "OSVersion: Windows 10 22H2".
                string windowsVersion = GetWindowsVersion(Environment.OSVersion.Version);
                return $"OSVersion: {windowsVersion}";
            }
            else
            {
                // For non-Windows operating systems, return the version string the regular way
                return $"OSVersion: {Environment.OSVersion.VersionString}";
            }
        }
        catch (Exception ex)
        {
            return $"Error retrieving OS version: {ex.Message}";
        }
    }

    /// <summary>
    /// Checks Windows, Linux and macOS in that order and labels anything else Unknown.
    /// </summary>
    public static string GetOSPlatform()
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            return "OSPlatform: Windows";
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            return "OSPlatform: Linux";
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            return "OSPlatform: macOS";
        }
        else
        {
            return "OSPlatform: Unknown";
        }
    }

    /// <summary>
    /// Server detection reads the running system's OS string rather than the argument, so on a
    /// server host the server table is used for whatever version is passed in.
    /// </summary>
    public static string GetWindowsVersion(System.Version version)
    {
        // Check if the version string contains "Server" (indicating Windows Server)
        if (Environment.OSVersion.ToString().Contains("Server"))
        {
            // Arms are tried from the top, so each threshold is the lowest build of its release.
            // Example: build 17763 fails the first test and returns Windows Server 2019; anything
            // below 3790 is unknown.
            return version.Build switch
            {
                >= 20348 => "Windows Server 2022",
                >= 17763 => "Windows Server 2019",
                >= 14393 => "Windows Server 2016",
                >= 9600 => "Windows Server 2012 R2",
                >= 9200 => "Windows Server 2012",
                >= 7601 => "Windows Server 2008 R2",
                >= 6002 => "Windows Server 2008",
                >= 3790 => "Windows Server 2003",
                _ => "Unknown Windows Server Version"
            };
        }

        // Differentiate Windows 10 and Windows 11
        if (version.Major == 10)
        {
            // Major version 10 covers both Windows 10 and 11, so the build tells them apart, with
            // the highest threshold tested first. Example: builds 22000 to 22620 report Windows 11
            // 21H2, and anything below 10586 reports an unknown Windows 10 build.
            if (version.Build >= 22631)
            {
                return "Windows 11 23H2";
            }
            else if (version.Build >= 22621)
            {
                return "Windows 11 22H2";
            }
            else if (version.Build >= 22000)
            {
                return "Windows 11 21H2";
            }
            else if (version.Build >= 19045)
            {
                return "Windows 10 22H2";
            }
            else if (version.Build >= 19044)
            {
                return "Windows 10 21H2";
            }
            else if (version.Build >= 19043)
            {
                return "Windows 10 21H1";
            }
            else if (version.Build >= 19042)
            {
                return "Windows 10 20H2";
            }
            else if (version.Build >= 19041)
            {
                return "Windows 10 2004";
            }
            else if (version.Build >= 18363)
            {
                return "Windows 10 1909";
            }
            else if (version.Build >= 18362)
            {
                return "Windows 10 1903";
            }
            else if (version.Build >= 17763)
            {
                return "Windows 10 1809";
            }
            else if (version.Build >= 17134)
            {
                return "Windows 10 1803";
            }
            else if (version.Build >= 16299)
            {
                return "Windows 10 1709";
            }
            else if (version.Build >= 15063)
            {
                return "Windows 10 1703";
            }
            else if (version.Build >= 14393)
            {
                return "Windows 10 1607";
            }
            else if (version.Build >= 10586)
            {
                return "Windows 10 1511";
            }
            else
            {
                return "Windows 10 (Unknown Build)";
            }
        }

        // Differentiate older Windows versions
        return version.Major switch
        {
            6 => version.Minor switch
            {
                3 => "Windows 8.1",
                2 => "Windows 8",
                1 => "Windows 7",
                0 => "Windows Vista",
                _ => "Unknown Windows Version"
            },
            5 => version.Minor switch
            {
                1 => "Windows XP",
                _ => "Unknown Windows Version"
            },
            _ => "Unknown Windows Version"
        };
    }
}

#pragma warning restore SA1008 // Opening parenthesis should be spaced correctly
