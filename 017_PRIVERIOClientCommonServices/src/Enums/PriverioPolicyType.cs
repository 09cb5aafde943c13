/*
 * Has the same members and numbers as PolicyType except Undefined, which is -1 here. Casting
 * PolicyType.Undefined, which is 0, into this enum therefore gives a value with no name.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum PriverioPolicyType
    {
        Undefined = -1,
        UserInterface = 2,
        FolderRedirection = 3,
        Logging = 5,
        Cleanup = 7,
        Bandwidth = 8,
        DriveCollaboration = 9,
        Telemetry = 10
    }
}
