/*
 * Holds the generated IConfig loaded by InitConfig from a path, and renders the feature toggles
 * and non-default values as text.
 */
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Generated.Config;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    public interface IConfigService
    {
        public IConfig Config { get; }

        void InitConfig(string configPath);
        string PrintFeatureToggles();
        string PrintNonDefaultValues();
    }
}
