/*
 * Keeps one ConfigService per process in a static field: the first GetInstance call builds it, and
 * later calls return that same instance, ignoring their registryKeyHelper argument.
 */
using Priverio.Common.Config.Implementation;
using Priverio.Common.Config.Interfaces;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace Priverio.Common.Config.Factory
{
    public static class ConfigServiceFactory
    {
        public static IConfigService _instance;

        public static IConfigService GetInstance(IRegistryKeyHelper registryKeyHelper)
        {
            if (_instance == null)
            {
                _instance = new ConfigService(registryKeyHelper);
            }
            return _instance;
        }
    }
}
