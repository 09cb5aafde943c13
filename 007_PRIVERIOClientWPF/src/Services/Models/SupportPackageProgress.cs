/*
 * ProgressChanged payload: a whole-number percent and a status message.
 */
namespace PRIVERIO.Client.WPF.Services.Models;

public readonly struct SupportPackageProgress
{
    public int Percent { get; init; }
    public string Message { get; init; }
}
