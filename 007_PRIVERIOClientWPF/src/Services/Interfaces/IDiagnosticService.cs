/*
 * Diagnostic actions on policies and the logs folder, plus asynchronous creation of a support
 * package zip.
 */
namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface IDiagnosticService
{
    void CopyPoliciesToClipboard();
    void OpenLogsFolder();
    void DeleteLogsFolder();

    Task CreateSupportPackageAsZip(string fileName, bool isSignedIn, bool showFileCacheOption);
}
