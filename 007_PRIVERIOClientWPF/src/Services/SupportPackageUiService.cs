/*
 * Opens the two support package windows: a modal one that collects the package options and hands
 * them back, and a modeless one that shows the progress of the support package service. Each
 * method first closes any open window of its own kind, so a second call replaces the window
 * instead of stacking another one on top.
 */
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Client.WPF.Services.Models;
using PRIVERIO.Client.WPF.ViewModels;
using PRIVERIO.Client.WPF.Views;

namespace PRIVERIO.Client.WPF.Services;

public class SupportPackageUiService : ISupportPackageUiService
{
    public SupportPackageDialogResult ShowCreate(ShowSupportPackageDialogOptions options)
    {
        WindowService.CloseWindowIfOpen<CreateSupportPackageWindow>();
        var viewModel = new SupportPackageDialogViewModel(options);
        var window = new CreateSupportPackageWindow()
        {
            DataContext = viewModel
        };
        // ShowDialog blocks until the window closes. Only an explicit true counts as confirmed, so
        // a false or null result gives Success = false and leaves every other field unset.
        var result = window.ShowDialog();
        if (result != true)
        {
            return new SupportPackageDialogResult()
            {
                Success = false
            };
        }

        return new SupportPackageDialogResult()
        {
            Success = true,
            OutputPath = viewModel.OutputPath,
            IncludesCacheFiles = viewModel.IncludeCacheFiles,
            IncludesPriverioDumpFiles = viewModel.IncludePriverioDumpFiles,
            IncludesThirdPartyDumpFiles = viewModel.IncludeThirdPartyDumpFiles,
        };
    }

    public void ShowProgress(ISupportPackageService supportPackageService)
    {
        WindowService.CloseWindowIfOpen<SupportPackageProgressWindow>();
        var viewModel = new SupportPackageProgressDialogViewModel(supportPackageService);
        var progressWindow = new SupportPackageProgressWindow()
        {
            DataContext = viewModel
        };
        // The view model decides when the window closes, and the success flag it passes is ignored
        // here. Show returns at once, so this method does not wait for the package to finish.
        viewModel.CloseProgressDialog = (success) =>
        {
            progressWindow.Close();
        };
        progressWindow.Show();
    }
}
