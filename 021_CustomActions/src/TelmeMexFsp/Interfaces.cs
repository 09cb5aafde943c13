/*
 * Declares the environment, file system, process, registry and sleep contracts used by the
 * TelmeMexFsp code, so that folder moves, command runs and registry reads all go through
 * replaceable interfaces.
 */
namespace CustomActions.TelmeMexFsp;

public interface IEnvironmentHelper
{
    string GetFolderPath(Environment.SpecialFolder folder);
}

public interface IFileSystem
{
  bool DirectoryExists(string path);
  void CreateDirectory(string path);
  void MoveDirectory(string source, string destination);
  bool FileExists(string path);
  /// <summary>
  /// As in the Directory API, the defaults match every entry and search only the top level.
  /// </summary>
  string[] GetDirectories(string path, string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly);
  string[] GetFiles(string path, string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly);
  void DeleteDirectory(string path, bool recursive);
  void MoveFile(string sourceFileName, string destFileName);
  IEnumerable<string> EnumerateDirectories(string path, string searchPattern);
}

public interface IProcessExecutor
{
    string[] ExecuteCommandCaptureOutput(string command);
    int ExecuteCommandReturnExitCode(string command);
    /// <summary>
    /// Returns the exit code and passes both captured output streams back through out parameters.
    /// </summary>
    int ExecuteProcess(string fileName, string arguments, out string stdout, out string stderr);
}

public interface IRegistryAccessor
{
    /// <summary>
    /// The nullable returns allow null for a value or key that is missing.
    /// </summary>
    string? GetHklmValue(string keyPath, string valueName);
    string? GetHkcuValue(string keyPath, string valueName);
}

public interface IWaiter
{
    void Sleep(int milliseconds);
}
