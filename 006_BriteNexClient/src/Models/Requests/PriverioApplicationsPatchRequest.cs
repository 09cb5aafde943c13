using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioApplicationsPatchRequest : IContract
{
    public string Name
    {
        get => _name;
        set
        {
            _name = value;
            ChangedProperties.Add(nameof(Name));
        }
    }

    private string _name = string.Empty;

    public string ShortName
    {
        get => _shortName;
        set
        {
            _shortName = value;
            ChangedProperties.Add(nameof(ShortName));
        }
    }

    private string _shortName = string.Empty;

    public string Description
    {
        get => _description;
        set
        {
            _description = value;
            ChangedProperties.Add(nameof(Description));
        }
    }

    private string _description = string.Empty;

    [IncludeInResponse]
    public bool HasNotificationsEnabled
    {
        get => _hasNotificationsEnabled;
        set
        {
            _hasNotificationsEnabled = value;
            ChangedProperties.Add(nameof(HasNotificationsEnabled));
        }
    }

    private bool _hasNotificationsEnabled;

    [WritePermission("priverio.applications.notification-settings.Update")]
    [IncludeInResponse]
    public int ActiveDeltaPeriod
    {
        get => _activeDeltaPeriod;
        set
        {
            _activeDeltaPeriod = value;
            ChangedProperties.Add(nameof(ActiveDeltaPeriod));
        }
    }

    private int _activeDeltaPeriod;

    [WritePermission("priverio.applications.notification-settings.Update")]
    [IncludeInResponse]
    public int FallbackDeltaPeriod
    {
        get => _fallbackDeltaPeriod;
        set
        {
            _fallbackDeltaPeriod = value;
            ChangedProperties.Add(nameof(FallbackDeltaPeriod));
        }
    }

    private int _fallbackDeltaPeriod;

    [WritePermission("priverio.applications.notification-settings.Update")]
    [IncludeInResponse]
    public int NotificationPeriod
    {
        get => _notificationPeriod;
        set
        {
            _notificationPeriod = value;
            ChangedProperties.Add(nameof(NotificationPeriod));
        }
    }

    private int _notificationPeriod;

    [IncludeInResponse]
    public int PollingDeltaPeriod
    {
        get => _pollingDeltaPeriod;
        set
        {
            _pollingDeltaPeriod = value;
            ChangedProperties.Add(nameof(PollingDeltaPeriod));
        }
    }

    private int _pollingDeltaPeriod;

    [WritePermission("priverio.applications.notification-settings.Update")]
    [IncludeInResponse]
    public int NotificationPeriodMultiplier
    {
        get => _notificationPeriodMultiplier;
        set
        {
            _notificationPeriodMultiplier = value;
            ChangedProperties.Add(nameof(NotificationPeriodMultiplier));
        }
    }

    private int _notificationPeriodMultiplier;

    [IncludeInResponse]
    public bool PriverioLegacyEnabled
    {
        get => _priverioLegacyEnabled;
        set
        {
            _priverioLegacyEnabled = value;
            ChangedProperties.Add(nameof(PriverioLegacyEnabled));
        }
    }

    private bool _priverioLegacyEnabled;

    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add(nameof(ConcurrencyToken));
        }
    }

    private byte[] _concurrencyToken = Array.Empty<byte>();

    public Dictionary<string, object> DynamicProperties { get; set; } = new();

    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } =
        new(StringComparer.OrdinalIgnoreCase);
}
