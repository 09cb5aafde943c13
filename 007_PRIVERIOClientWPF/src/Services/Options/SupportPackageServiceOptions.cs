/*
 * Mutable settings that hold a single configuration path string.
 */
namespace PRIVERIO.Client.WPF.Services.Options;

public class SupportPackageServiceOptions
{
    public string ConfigPath { get; set; }
}
