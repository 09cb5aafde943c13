/*
 * Shows the create dialog and returns the user's choices, and shows progress for a given package
 * service.
 */
using PRIVERIO.Client.WPF.Services.Models;

namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface ISupportPackageUiService
{
    SupportPackageDialogResult ShowCreate(ShowSupportPackageDialogOptions options);
    void ShowProgress(ISupportPackageService supportPackageService);
}
