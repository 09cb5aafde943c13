/*
 * Declares a query for how much free space a given drive has.
 */
namespace CustomActions.Actions;
public interface IDriveInfoProvider
{
    long GetAvailableFreeSpace(string driveLetter);
}
