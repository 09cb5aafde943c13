namespace PRIVERIO.Client.CommonServices.Enums
{
    /// <summary>
    /// Undefined is 0 here, unlike PriverioPolicyType; convert between the two only by numeric value.
    /// </summary>
    public enum PolicyType
    {
        Undefined = 0,
        UserInterface = 2,
        FolderRedirection = 3,
        Logging = 5,
        Cleanup = 7,
        Bandwidth = 8,
        DriveCollaboration = 9,
        Telemetry = 10
    }
}
