/*
 * Holds the choices for a support package: the output path and which optional file groups to add,
 * with the size of each group shown beside it. The constructor copies the paths, sign-in flags and
 * sizes from the options, and enables each optional group only when its size is above zero. The
 * output path decides both CanPressOkayButton and whether the Ok command can run, so each change
 * to it re-checks the path. Browse picks a .zip path through a save dialog, and Ok and Cancel
 * report the result through CloseDialog, which the host must set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using System;
using System.IO;

namespace PRIVERIO.Client.WPF.ViewModels;

public partial class SupportPackageDialogViewModel : ObservableObject
{
    /// <summary>
    /// Setting OutputPath raises a change notice for CanPressOkayButton and re-queries OkCommand's
    /// CanExecute, so the OK button follows the path's validity.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanPressOkayButton))]
    [NotifyCanExecuteChangedFor(nameof(OkCommand))]
    private string outputPath;
    [ObservableProperty]
    private bool includeCacheFiles;
    [ObservableProperty]
    private bool includePriverioDumpFiles;
    [ObservableProperty]
    private bool includeThirdPartyDumpFiles;
    [ObservableProperty]
    private bool enabledCacheFiles;
    [ObservableProperty]
    private bool enabledPriverioDumpFiles;
    [ObservableProperty]
    private bool enabledThirdPartDumpFiles;
    [ObservableProperty]
    private long runtimeLogFileSize;
    [ObservableProperty]
    private long sharedLogFilesSize;
    [ObservableProperty]
    private long priverioDumpFilesSize;
    [ObservableProperty]
    private long thirdPartyDumpFilesSize;
    [ObservableProperty]
    private long cacheFilesSize;
    [ObservableProperty]
    private long databaseFilesSize;
    // --- Sign-in state (eg. can we even show cache files to the user) --- //
    [ObservableProperty]
    private bool showCacheFilesOption;
    [ObservableProperty]
    private bool isSignedIn;

    /// <summary>
    /// Computed on each read, so each check looks at the file system again.
    /// </summary>
    public bool CanPressOkayButton => IsValidOutputPath(OutputPath);
    /// <summary>
    /// Ok passes true and Cancel passes false; if no callback is set, both do nothing.
    /// </summary>
    public Action<bool> CloseDialog { get; set; }

    public SupportPackageDialogViewModel(Services.Models.ShowSupportPackageDialogOptions options)
    {
        OutputPath = options.DefaultSupportPackagePath;
        IsSignedIn = options.IsSignedIn;
        ShowCacheFilesOption = options.ShowCacheFilesOption;
        RuntimeLogFileSize = options.RuntimeLogFilesSize;
        SharedLogFilesSize = options.SharedLogFilesSize;
        CacheFilesSize = options.CacheFilesSize;
        PriverioDumpFilesSize = options.PriverioDumpFilesSize;
        ThirdPartyDumpFilesSize = options.ThirdPartyDumpFilesSize;
        // Example: a CacheFilesSize of 0 makes EnabledCacheFiles false, so that group can't be
        // chosen, while any positive size enables it; the include flags themselves start false.
        EnabledCacheFiles = CacheFilesSize > 0;
        EnabledPriverioDumpFiles = PriverioDumpFilesSize > 0;
        EnabledThirdPartDumpFiles = ThirdPartyDumpFilesSize > 0;
        DatabaseFilesSize = options.DatabaseFilesSize;
    }

    [RelayCommand]
    private void Browse()
    {
        // Only the file name of the current path is filled in; the dialog's starting folder isn't
        // set from it.
        var dialog = new SaveFileDialog
        {
            FileName = Path.GetFileName(OutputPath),
            DefaultExt = ".zip",
            Filter = "Compressed archive (.zip)|*.zip",
            Title = "Select Support Package Destination",
            OverwritePrompt = true
        };

        if (dialog.ShowDialog() == true)
        {
            // Only an accepted dialog replaces the path; cancelling the dialog keeps the old
            // value.
            OutputPath = dialog.FileName;
        }
    }

    [RelayCommand(CanExecute = nameof(CanPressOkayButton))]
    private void Ok()
    {
        CloseDialog?.Invoke(true);
    }

    [RelayCommand()]
    private void Cancel()
    {
        CloseDialog?.Invoke(false);
    }

    /// <summary>
    /// True only for a non-blank path without "..", whose parent directory exists; "C:\out\pkg.zip"
    /// passes if C:\out exists, while a bare "pkg.zip" fails because its directory part is empty.
    /// </summary>
    private bool IsValidOutputPath(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return false;
        }

        if (path.Contains(".."))
        {
            return false;
        }

        string dir = System.IO.Path.GetDirectoryName(path);
        if (string.IsNullOrWhiteSpace(dir) || !Directory.Exists(dir))
        {
            return false;
        }

        return true;
    }

}
