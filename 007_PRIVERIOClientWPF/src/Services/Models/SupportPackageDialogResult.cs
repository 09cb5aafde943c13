/*
 * Result of ShowCreate: a success flag, the chosen output path, and whether cache files, own dump
 * files and third-party dump files are included.
 */
namespace PRIVERIO.Client.WPF.Services.Models;

public readonly struct SupportPackageDialogResult
{
    public bool Success { get; init; }
    public string OutputPath { get; init; }
    public bool IncludesCacheFiles { get; init; }
    public bool IncludesPriverioDumpFiles { get; init; }
    public bool IncludesThirdPartyDumpFiles { get; init; }
}
