/*
 * Converts a received dynamic provider into local models in three layers. ProviderPolicy holds the
 * top-level fields, ProviderSettings wraps the settings, and ProviderSettingsData holds the
 * values. The parameterless constructors keep the initializer defaults: empty strings, Guid.Empty,
 * and AssignmentStatus.Undefined. The converting constructors copy field by field, turning some
 * null strings into empty ones.
 */
using System;
using BriteNex.Client.Models;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models
{
    /// <summary>
    /// Provider sign-in settings; the converting constructor always reads the provider as
    /// PriverioM365Provider.
    /// </summary>
    public class ProviderPolicy
    {
        public string ADAttribute { get; set; } = string.Empty;
        public Guid ApplicationId { get; set; } = Guid.Empty;
        public Guid ApplicationTypeId { get; set; } = Guid.Empty;
        public string ApplicationTypeName { get; set; } = string.Empty;
        public AssignmentStatus AssignmentStatus { get; set; } = AssignmentStatus.Undefined;
        public string DomainOverride { get; set; } = string.Empty;
        public ProviderSettings ProviderSettings { get; set; } = new();

        public ProviderPolicy()
        {
        }

        /// <summary>
        /// ApplicationTypeName falls back to an empty string, but ADAttribute and DomainOverride
        /// are copied as they are and can end up null.
        /// </summary>
        public ProviderPolicy(PriverioDynamicProvider provider)
        {
            PriverioM365Provider m365Provider = provider.As<PriverioM365Provider>();

            ADAttribute = m365Provider.AdAttribute;
            ApplicationId = m365Provider.ApplicationId;
            ApplicationTypeId = m365Provider.ApplicationTypeId;
            ApplicationTypeName = m365Provider.ApplicationTypeName ?? string.Empty;
            // The source status is turned into the local enum through BifrostMarshalling.Marshal
            // rather than by a cast.
            AssignmentStatus = BifrostMarshalling.Marshal(m365Provider.AssignmentStatus);
            DomainOverride = m365Provider.DomainOverride;
            // Only the settings Data is passed on, so the new ProviderSettings keeps an empty
            // ModelType.
            ProviderSettings = new ProviderSettings(m365Provider.ProviderSettings.Data);
        }
    }

    public class ProviderSettings
    {
        public string ModelType { get; set; } = string.Empty;
        public ProviderSettingsData Data { get; set; } = new();
        
        public ProviderSettings()
        {
            
        }

        /// <summary>
        /// Data starts as the initializer's new ProviderSettingsData, and each field below
        /// overwrites it.
        /// </summary>
        public ProviderSettings(PriverioM365ProviderSettingsData providerSettings)
        {
            // With a null source id, Data.AzureAppId keeps Guid.Empty rather than null. Guid.Parse
            // throws FormatException on text that is not a GUID, and that exception leaves this
            // constructor.
            if (providerSettings.AzureAppId != null)
            {
                Data.AzureAppId = Guid.Parse(providerSettings.AzureAppId);
            }

            Data.AuthTimeout = providerSettings.AuthTimeout;
            Data.AzureEnvironment = providerSettings.AzureEnvironment;
            // A null tenant gives an empty string; otherwise its ToString text is stored.
            Data.AzureADTenant = providerSettings.AzureADTenant?.ToString() ?? string.Empty;
            Data.DisableAutoAzureAD = providerSettings.DisableAutoAzureAD;
            Data.DisableIWA = providerSettings.DisableIWA;
            // Nothing is read from the source for this field; it is set to empty on every
            // conversion.
            Data.CustomProviderUrl = string.Empty;
            Data.NotificationEventHubUrl = providerSettings.NotificationEventHubUrl ?? string.Empty;
            Data.HasNotificationsEnabled = providerSettings.HasNotificationsEnabled;
            Data.ActiveDeltaPeriod = providerSettings.ActiveDeltaPeriod;
            Data.FallbackDeltaPeriod = providerSettings.FallbackDeltaPeriod;
            Data.NotificationPeriod = providerSettings.NotificationPeriod;
            Data.PollingDeltaPeriod = providerSettings.PollingDeltaPeriod;
            // A null source value becomes an empty string here, as with NotificationEventHubUrl
            // above.
            Data.WELTERIANotifyWNSAppId = providerSettings.WELTERIANotifyWNSAppId ?? string.Empty;
        }
    }

    public class ProviderSettingsData
    {
        public string AzureEnvironment { get; set; } = string.Empty;
        /// <summary>
        /// Although nullable, it defaults to Guid.Empty, and the converting constructor leaves it
        /// that way when no id is given.
        /// </summary>
        public Guid? AzureAppId { get; set; } = Guid.Empty;
        public int AuthTimeout { get; set; } = 0;
        public string CustomProviderUrl { get; set; } = string.Empty;
        public bool DisableIWA { get; set; } = false;
        public bool DisableAutoAzureAD { get; set; }
        public string AzureADTenant { get; set; } = string.Empty;
        public bool HasNotificationsEnabled { get; set; }
        public int ActiveDeltaPeriod { get; set; }
        public int FallbackDeltaPeriod { get; set; }
        public int NotificationPeriod { get; set; }
        public int PollingDeltaPeriod { get; set; }
        public string NotificationEventHubUrl { get; set; } = string.Empty;
        public string WELTERIANotifyWNSAppId { get; set; } = string.Empty;
    }
}
