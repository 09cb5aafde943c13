namespace Lanlalor.Providers.Types.Enums
{
    public enum CloudDriveCheckOutCapability
    {
        Mandatory = 0,
        Optional = 1,
        Prohibited = 2
    }
}
