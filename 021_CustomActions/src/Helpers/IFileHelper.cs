/*
 * Declares a file existence check and retrieval of a file's version information.
 */
namespace CustomActions.Helpers;

public interface IFileHelper
{
    bool Exists(string path);
    IFileVersionInfo GetVersionInfo(string path);
}
