namespace Lanlalor.Providers.Types.Models
{
    /// <summary>
    /// A request to map one drive of an application.
    /// </summary>
    public class CloudDriveMapping
    {
        public string ApplicationId { get; set; }
        public string DriveId { get; set; }
        public CloudDriveTypeData DriveTypeData { get; set; }
    }
}
