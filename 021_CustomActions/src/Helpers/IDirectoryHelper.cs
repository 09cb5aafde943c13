/*
 * Declares a directory existence check and a deletion that can be recursive.
 */
namespace CustomActions.Helpers;

public interface IDirectoryHelper
{
    bool Exists(string path);
    void Delete(string path, bool recursive);
}
