/*
 * Transfer direction; Download is zero, so it is the default value.
 */
namespace Lanlalor.Providers.Types
{
    public enum ProcessType
    {
        Download,
        Upload,
    }
}
