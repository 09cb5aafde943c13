/*
 * Declares two methods, each taking one string and returning one string.
 */
namespace PRIVERIO.Client.Common.Interfaces
{
    public interface IEnvironmentVariableValidator
    {
        string ValidateAndReplaceDriveLabel(string input);
        string ValidateAndReplaceCloudDriveSettings(string input);
    }
}
