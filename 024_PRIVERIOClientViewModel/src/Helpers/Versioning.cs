/*
 * Returns the major part of a version string as text, so "3.2.1" gives "3". Text that cannot be
 * parsed, including a bare "3", gives "Unknown".
 */
using System;

namespace PRIVERIO.Client.ViewModel.Helpers
{
    public static class Versioning
    {
        public static string GetMajorVersion(string versionStr)
        {
            if (!System.Version.TryParse(versionStr, out System.Version version))
            {
                return "Unknown";
            }
            return version.Major.ToString();
        }
    }
}
