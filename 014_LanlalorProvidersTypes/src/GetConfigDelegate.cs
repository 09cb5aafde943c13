/*
 * Parameterless callback returning the Config, shaped like IConfigProvider.GetConfig.
 */
namespace Lanlalor.Providers.Types
{
    public delegate Config GetConfigDelegate();
}
