using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Android configuration: a develop build against the staging backend, so the SOA address and
    /// channel code are read from config.json in the external storage directory, with the staging
    /// fallbacks when it is missing.
    /// </summary>
    public class ConfigurationService : AbstractConfigurationService
    {
        public override AppBuildConfig BuildConfig => AppBuildConfig.Develop;

        public override BackendConfig BackendConfig => BackendConfig.Staging;
    }
}
