/*
 * Settings for config generation; every string starts empty rather than null, and the process id
 * is kept as text.
 */
namespace PRIVERIO.Client.Common.Options
{
    public class ConfigGeneratorOptions
    {
        public string BaseConfigFile { get; set; } = string.Empty;

        public string OutputConfigFilePrefix { get; set; } = string.Empty;

        public string OutputConfigFileSuffix { get; set; } = string.Empty;

        public string CurrentProcessId { get; set; } = string.Empty;
    }
}
