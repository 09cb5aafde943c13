namespace WELTERIA.PRIVERIO.Authentication.Interfaces
{
    /// <summary>
    /// How the device is joined to Azure Active Directory.
    /// </summary>
    public enum DomainJoinType
    {
        /// <summary>The device is not joined</summary>
        NotJoined,

        /// <summary>The device is joined to Azure Active Directory</summary>
        AADDomainJoined,

        /// <summary>The device is registered as a workplace device</summary>
        WorkplaceJoined
    }
}
