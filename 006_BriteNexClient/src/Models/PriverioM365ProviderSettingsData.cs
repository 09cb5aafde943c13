using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Settings of the Microsoft 365 provider.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioM365ProviderSettingsData : IContract
    {
        private string _azureEnvironment = string.Empty;
        private int _authTimeout;
        private bool _disableIWA;
        private bool _disableAutoAzureAD;
        private string _azureAppId;
        private string _defaultAzureAppId;
        private string _azureAppIds;
        private string[] _scaleOutAzureAppIds;
        private Guid? _azureADTenant;
        private string _notificationEventHubUrl;
        private bool _hasNotificationsEnabled;
        private int _activeDeltaPeriod;
        private int _fallbackDeltaPeriod;
        private int _notificationPeriod;
        private int _pollingDeltaPeriod;
        private string _welteRiaNotifyWNSAppId;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets or sets the Azure environment.
        /// </summary>
        public string AzureEnvironment
        {
            get => _azureEnvironment;

            set
            {
                _azureEnvironment = value;
                ChangedProperties.Add("AzureEnvironment");
            }
        }

        /// <summary>
        /// Gets or sets the authentication timeout.
        /// </summary>
        public int AuthTimeout
        {
            get => _authTimeout;

            set
            {
                _authTimeout = value;
                ChangedProperties.Add("AuthTimeout");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether integrated Windows authentication is disabled.
        /// </summary>
        public bool DisableIWA
        {
            get => _disableIWA;

            set
            {
                _disableIWA = value;
                ChangedProperties.Add("DisableIWA");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether automatic Azure AD sign-in is disabled.
        /// </summary>
        public bool DisableAutoAzureAD
        {
            get => _disableAutoAzureAD;

            set
            {
                _disableAutoAzureAD = value;
                ChangedProperties.Add("DisableAutoAzureAD");
            }
        }

        /// <summary>
        /// Gets or sets the Azure app id.
        /// </summary>
        [Nullable]
        public string AzureAppId
        {
            get => _azureAppId;

            set
            {
                _azureAppId = value;
                ChangedProperties.Add("AzureAppId");
            }
        }

        /// <summary>
        /// Gets or sets the default Azure app id.
        /// </summary>
        [Nullable]
        public string DefaultAzureAppId
        {
            get => _defaultAzureAppId;

            set
            {
                _defaultAzureAppId = value;
                ChangedProperties.Add("DefaultAzureAppId");
            }
        }

        /// <summary>
        /// Gets or sets the Azure app ids.
        /// </summary>
        [ExcludeFromResponse]
        [Nullable]
        public string AzureAppIds
        {
            get => _azureAppIds;

            set
            {
                _azureAppIds = value;
                ChangedProperties.Add("AzureAppIds");
            }
        }

        /// <summary>
        /// Gets or sets the scale-out Azure app ids.
        /// </summary>
        [Nullable]
        public string[] ScaleOutAzureAppIds
        {
            get => _scaleOutAzureAppIds;

            set
            {
                _scaleOutAzureAppIds = value;
                ChangedProperties.Add("ScaleOutAzureAppIds");
            }
        }

        /// <summary>
        /// Gets or sets the Azure AD tenant.
        /// </summary>
        [Nullable]
        public Guid? AzureADTenant
        {
            get => _azureADTenant;

            set
            {
                _azureADTenant = value;
                ChangedProperties.Add("AzureADTenant");
            }
        }

        /// <summary>
        /// Gets or sets the notification event hub url.
        /// </summary>
        [Nullable]
        public string NotificationEventHubUrl
        {
            get => _notificationEventHubUrl;

            set
            {
                _notificationEventHubUrl = value;
                ChangedProperties.Add("NotificationEventHubUrl");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether notifications are enabled.
        /// </summary>
        public bool HasNotificationsEnabled
        {
            get => _hasNotificationsEnabled;

            set
            {
                _hasNotificationsEnabled = value;
                ChangedProperties.Add("HasNotificationsEnabled");
            }
        }

        /// <summary>
        /// Gets or sets the active delta period.
        /// </summary>
        public int ActiveDeltaPeriod
        {
            get => _activeDeltaPeriod;

            set
            {
                _activeDeltaPeriod = value;
                ChangedProperties.Add("ActiveDeltaPeriod");
            }
        }

        /// <summary>
        /// Gets or sets the fallback delta period.
        /// </summary>
        public int FallbackDeltaPeriod
        {
            get => _fallbackDeltaPeriod;

            set
            {
                _fallbackDeltaPeriod = value;
                ChangedProperties.Add("FallbackDeltaPeriod");
            }
        }

        /// <summary>
        /// Gets or sets the notification period.
        /// </summary>
        public int NotificationPeriod
        {
            get => _notificationPeriod;

            set
            {
                _notificationPeriod = value;
                ChangedProperties.Add("NotificationPeriod");
            }
        }

        /// <summary>
        /// Gets or sets the polling delta period.
        /// </summary>
        public int PollingDeltaPeriod
        {
            get => _pollingDeltaPeriod;

            set
            {
                _pollingDeltaPeriod = value;
                ChangedProperties.Add("PollingDeltaPeriod");
            }
        }

        /// <summary>
        /// Gets or sets the WNS app id used for notifications.
        /// </summary>
        [Nullable]
        public string WELTERIANotifyWNSAppId
        {
            get => _welteRiaNotifyWNSAppId;

            set
            {
                _welteRiaNotifyWNSAppId = value;
                ChangedProperties.Add("WELTERIANotifyWNSAppId");
            }
        }

        /// <summary>
        /// Gets or sets the concurrency token.
        /// </summary>
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;

            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }

        public PriverioM365ProviderSettingsData()
        {
        }
    }
}
