using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types.Models
{
    /// <summary>
    /// Endpoint type of a drive with its mapping properties as a JSON string.
    /// </summary>
    public class CloudDriveTypeData
    {
        public EndpointTypes Type { get; set; }
        public string Properties { get; set; }
    }
}
