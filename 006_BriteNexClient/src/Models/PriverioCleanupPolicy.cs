using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for PriverioCleanupPolicy.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioCleanupPolicy : PriverioDynamicPolicyData
{
  public long FileCacheQuotaBytes { get => _fileCacheQuotaBytes; set { _fileCacheQuotaBytes = value; ChangedProperties.Add(nameof(FileCacheQuotaBytes)); } }
  private long _fileCacheQuotaBytes;
  public int FileCacheMaxLifetimeSeconds { get => _fileCacheMaxLifetimeSeconds; set { _fileCacheMaxLifetimeSeconds = value; ChangedProperties.Add(nameof(FileCacheMaxLifetimeSeconds)); } }
  private int _fileCacheMaxLifetimeSeconds = 120;
  public int FileCacheMinLifetimeSeconds { get => _fileCacheMinLifetimeSeconds; set { _fileCacheMinLifetimeSeconds = value; ChangedProperties.Add(nameof(FileCacheMinLifetimeSeconds)); } }
  private int _fileCacheMinLifetimeSeconds = 120;
  public bool DatabaseDefragOnStartup { get => _databaseDefragOnStartup; set { _databaseDefragOnStartup = value; ChangedProperties.Add(nameof(DatabaseDefragOnStartup)); } }
  private bool _databaseDefragOnStartup;
  public int DatabaseMaxNodesPerEndpoint { get => _databaseMaxNodesPerEndpoint; set { _databaseMaxNodesPerEndpoint = value; ChangedProperties.Add(nameof(DatabaseMaxNodesPerEndpoint)); } }
  private int _databaseMaxNodesPerEndpoint = 25000;
  public int DatabaseNodesMaxLifetimeSeconds { get => _databaseNodesMaxLifetimeSeconds; set { _databaseNodesMaxLifetimeSeconds = value; ChangedProperties.Add(nameof(DatabaseNodesMaxLifetimeSeconds)); } }
  private int _databaseNodesMaxLifetimeSeconds = 259200;
  public int DatabaseNodesMinLifetimeSeconds { get => _databaseNodesMinLifetimeSeconds; set { _databaseNodesMinLifetimeSeconds = value; ChangedProperties.Add(nameof(DatabaseNodesMinLifetimeSeconds)); } }
  private int _databaseNodesMinLifetimeSeconds = 5400;


}
