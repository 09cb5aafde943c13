using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for PriverioBandwidthPolicy.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioBandwidthPolicy : PriverioDynamicPolicyData
{
  public int MaximumConcurrentUploads { get => _maximumConcurrentUploads; set { _maximumConcurrentUploads = value; ChangedProperties.Add(nameof(MaximumConcurrentUploads)); } }
  private int _maximumConcurrentUploads;
  public int MaximumConcurrentDownloads { get => _maximumConcurrentDownloads; set { _maximumConcurrentDownloads = value; ChangedProperties.Add(nameof(MaximumConcurrentDownloads)); } }
  private int _maximumConcurrentDownloads;
  [RequiredInVersions([])]
  public int DeltaRefreshFrequency { get => _deltaRefreshFrequency; set { _deltaRefreshFrequency = value; ChangedProperties.Add(nameof(DeltaRefreshFrequency)); } }
  private int _deltaRefreshFrequency;
  public int MaximumUploadSpeed { get => _maximumUploadSpeed; set { _maximumUploadSpeed = value; ChangedProperties.Add(nameof(MaximumUploadSpeed)); } }
  private int _maximumUploadSpeed;
  public int MaximumDownloadSpeed { get => _maximumDownloadSpeed; set { _maximumDownloadSpeed = value; ChangedProperties.Add(nameof(MaximumDownloadSpeed)); } }
  private int _maximumDownloadSpeed;
  public bool DisableSubscriptionNotifications { get => _disableSubscriptionNotifications; set { _disableSubscriptionNotifications = value; ChangedProperties.Add(nameof(DisableSubscriptionNotifications)); } }
  private bool _disableSubscriptionNotifications;
  [System.Text.Json.Serialization.JsonConstructor]
  internal PriverioBandwidthPolicy()
  {
    _deltaRefreshFrequency = 0;
  }

  public PriverioBandwidthPolicy(int deltaRefreshFrequency)
  {
    _deltaRefreshFrequency = deltaRefreshFrequency;
    ChangedProperties.Add(nameof(DeltaRefreshFrequency));
  }


}
