/*
 * Carries the host and list ID strings, settable through either constructor or the properties.
 */
namespace Lanlalor.Providers.Types;

public class CloudDriveProperties
{
    public string SPORootAPIHost { get; set; }

    public string SPOListId { get; set; }

    public CloudDriveProperties()
    {
    }

    public CloudDriveProperties(string spoRootAPIHost, string spoListId)
    {
        SPORootAPIHost = spoRootAPIHost;
        SPOListId = spoListId;
    }
}
