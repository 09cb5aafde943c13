/*
 * Holds the version text, which defaults to an empty string.
 */
namespace PRIVERIO.Client.Common.Options
{
    public class PriverioVersionOptions
    {
        public string PriverioVersion { get; set; } = string.Empty;
    }
}
