namespace Lanlalor.Providers.Types.Enums
{
    /// <summary>
    /// None: the drive sets no check-out rule of its own. Default: the drive keeps its service's
    /// default behaviour.
    /// </summary>
    public enum CloudDriveCheckOutCapability
    {
        Mandatory = 0,
        Optional = 1,
        Prohibited = 2,
        None = 3,
        Default = 4
    }
}
