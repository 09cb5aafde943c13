namespace Lanlalor.Providers.Types.Enums
{
    /// <summary>
    /// Test is negative so it stays apart from the real endpoint values. Undefined is 0, the
    /// default value.
    /// </summary>
    public enum EndpointTypes
    {
        Test = -2,
        Undefined = 0,

        // OneDrive
        DirectOneDrive = 1,
        DirectSharePointDocumentLibrary = 2,
        DirectSharedOneDrive = 3,
        DirectSharePointSite = 4,

        // OneDrive for Business
        DynamicOneDriveShortcuts = 5,
        DynamicMicrosoftTeams = 6,
        DynamicSharePointSites = 7,
        DynamicCustom = 8,
        DirectMicrosoftTeam = 9,

        // Storage kinds of the drives listed in a custom drive
        Sftp = 10,
        Ftp = 11,
        S3 = 12,
        Smb = 13,
        AzureBlob = 14,
        Microsoft365 = 15,
        GoogleDrive = 16
    }
}
