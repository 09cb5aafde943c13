/*
 * Exposes the file version and product version strings of a file.
 */
namespace CustomActions.Helpers;

public interface IFileVersionInfo
{
    string FileVersion { get; }
    string ProductVersion { get; }
}
