namespace WELTERIA.PRIVERIO.Authentication.Models
{
    /// <summary>
    /// Which method was used to determine the current user the application is running as
    /// </summary>
    public enum DiscoveryType
    {
        /// <summary>Unknown identity discovery method</summary>
        Unknown = 0,

        /// <summary>Active Directory auto auth</summary>
        AutoAuth =1,

        /// <summary>Active Directory</summary>
        AD =2,

        /// <summary>Azure Active Directory</summary>
        AzureAD = 3,

        /// <summary>Stored in cache from a previous login</summary>
        Cache = 4,

        /// <summary>User logged out</summary>
        ManualSignOut = 5,

        /// <summary>User manually logged in</summary>
        ManualSignIn = 6,

        /// <summary>Discovery skipped</summary>
        Skip = 7,

        /// <summary>Last known user</summary>
        LastKnown = 8
    }
}
