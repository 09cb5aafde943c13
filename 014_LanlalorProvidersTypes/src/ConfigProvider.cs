/*
 * Implements IConfigProvider purely by forwarding each call to one of six delegates given to the
 * constructor. It holds no data of its own: configuration and settings come from whatever the host
 * supplies, and cache entries are read, written and deleted through the delegates. Settings are
 * addressed by section and name. Cache entries are addressed by a CloudDriveContext plus category
 * and name. Nothing checks the delegates for null, so each must be set before its matching method
 * is called. Results, exceptions and threading all follow the supplied delegates.
 */
namespace Lanlalor.Providers.Types
{
    public class ConfigProvider : IConfigProvider
    {
        /// <summary>
        /// One delegate per interface method, fixed at construction since all are readonly.
        /// </summary>
        readonly GetConfigDelegate _getConfigDelegate;
        readonly GetSettingsValueDelegate _getSettingsValueDelegate;
        readonly SetSettingsValueDelegate _setSettingsValueDelegate;
        readonly GetCacheValueDelegate _getCacheValueDelegate;
        readonly SetCacheValueDelegate _setCacheValueDelegate;
        readonly DeleteCacheValueDelegate _deleteCacheValueDelegate;

        public ConfigProvider(
            GetConfigDelegate getConfigDelegate,
            GetSettingsValueDelegate getSettingsValueDelegate,
            SetSettingsValueDelegate setSettingsValueDelegate,
            GetCacheValueDelegate getCacheValueDelegate,
            SetCacheValueDelegate setCacheValueDelegate,
            DeleteCacheValueDelegate deleteCacheValueDelegate)
        {
            _getConfigDelegate = getConfigDelegate;
            _getSettingsValueDelegate = getSettingsValueDelegate;
            _setSettingsValueDelegate = setSettingsValueDelegate;
            _getCacheValueDelegate = getCacheValueDelegate;
            _setCacheValueDelegate = setCacheValueDelegate;
            _deleteCacheValueDelegate = deleteCacheValueDelegate;
        }

        /// <summary>
        /// Returns whatever the delegate returns, so each call may build a fresh Config or share
        /// one instance.
        /// </summary>
        public Config GetConfig()
        {
            return _getConfigDelegate();
        }

        public string GetSettingsValue(
            string section,
            string name)
        {
            return _getSettingsValueDelegate(
                section,
                name);
        }

        public void SetSettingsValue(
            string section,
            string name,
            string value)
        {
            _setSettingsValueDelegate(
                section,
                name,
                value);
        }

        /// <summary>
        /// The context is passed through unchanged, so keys from equal contexts depend on how the
        /// delegate compares them.
        /// </summary>
        public string GetCacheValue(
            CloudDriveContext context,
            string category,
            string name)
        {
            return _getCacheValueDelegate(
                context,
                category,
                name);
        }

        public void SetCacheValue(
            CloudDriveContext context,
            string category,
            string name,
            string value)
        {
            _setCacheValueDelegate(
                context,
                category,
                name,
                value);
        }

        public void DeleteCacheValue(
            CloudDriveContext context,
            string category,
            string name)
        {
            _deleteCacheValueDelegate(
                context,
                category,
                name);
        }
    }
}
