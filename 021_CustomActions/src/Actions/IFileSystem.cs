/*
 * Declares the file existence check and the file copy, whose overwrite flag defaults to true.
 */
namespace CustomActions.Actions;

public interface IFileSystem
{
    bool FileExists(string path);
    void FileCopy(string source, string destination, bool overwrite = true);
}
