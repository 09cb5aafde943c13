using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Generated.Config;
using CommunityToolkit.Mvvm.Messaging;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Win32;

namespace PRIVERIO.Client.CommonServices.Implementations;

/// <summary>
/// PRIVERIO policy service.
/// </summary>
public class PolicyService : IPolicyService
{
  private readonly IEnvironmentVariableHelper _environmentVariableHelper;
  private readonly IBifrostApiService _bifrostApiService;
  private readonly ILog _logService;
  private readonly IApplicationPaths _applicationPaths;
  private readonly IRegistryKeyHelper _regKeyHelper;

  private MappingGroups? _driveMapping = null;
  private List<MappingGroup> _mappingGroupsToMount;
  private readonly IConfig _config;

  /// <inheritdoc/>
  public event EventHandler? StartupPolicyLoaded;

  private StartupPolicy? _policy = null;

  private readonly string? _localFileForStartupPolicy;
  private readonly string? _localFileForMappingGroupPolicy;

  /// <summary>
  /// Initializes a new instance of the <see cref="PolicyService"/> class.
  /// </summary>
  /// <param name="log">The <see cref="ILog"/>.</param>
  /// <param name="config">The <see cref="IConfig"/>.</param>
  /// <param name="applicationPaths">The <see cref="IApplicationPaths"/>.</param>
  /// <param name="regKeyHelper">The <see cref="IRegistryKeyHelper"/>.</param>
  /// <param name="environmentVariableHelper">The <see cref="IEnvironmentVariableHelper"/>.</param>
  /// <param name="bifrostApiService">The <see cref="IBifrostApiService"/>.</param>
  public PolicyService(
    ILog log,
    IConfig config,
    IApplicationPaths applicationPaths,
    IRegistryKeyHelper regKeyHelper,
    IEnvironmentVariableHelper environmentVariableHelper,
    IBifrostApiService bifrostApiService)
  {
    _logService = new LogWithContext(log, new() { Category = "Bifrost" });
    _bifrostApiService = bifrostApiService;

    PolicyFromLocalFiles = false;

    _applicationPaths = applicationPaths;
    _regKeyHelper = regKeyHelper;
    _config = config;
    _environmentVariableHelper = environmentVariableHelper;
    _mappingGroupsToMount = new List<MappingGroup>();


    // Local development mode turns on only when the configured path names an existing directory;
    // otherwise every load goes to the policy service.
    if (!string.IsNullOrEmpty(_config?.DevelopmentLocalPoliciesPath) && Directory.Exists(_config?.DevelopmentLocalPoliciesPath))
    {
      var localDir = _config?.DevelopmentLocalPoliciesPath ?? string.Empty;

      PolicyFromLocalFiles = true;
      // Both file names are fixed; a missing file in the directory makes the matching load report
      // that no policy is available.
      _localFileForStartupPolicy = Path.Combine(localDir, "StartupPolicy.json");
      _localFileForMappingGroupPolicy = Path.Combine(localDir, "MappingGroup.json");

      _logService.WriteInfo($"Using local directory for policies from '{localDir}'");
    }
  }

  /// <inheritdoc/>
  public async Task<BifrostStatus> LoadStartupPolicy(string licenceKey, string priverioVersion)
  {
    _logService.WriteTrace("Loading startup policy");
    // The client is initialised before the local-file branch is chosen, so it is always set up
    // with the licence key and version even when policies come from disk.
    _bifrostApiService.InitClient(licenceKey, priverioVersion);
    var result = BifrostStatus.Success;

    if (!PolicyFromLocalFiles)
    {
      _logService.WriteTrace($"Getting StartupPolicy from bifrost");
      var outcome = await _bifrostApiService.GetPolicyRequest(licenceKey);
      // A result of null keeps the policy from an earlier call, so a failed reload still leaves
      // the previous policy, and its TenancyId, in effect while the returned status reports the
      // failure.
      _policy = outcome.Result ?? _policy;

      if (_policy != null)
      {
        _bifrostApiService.TenancyId = _policy.TenancyId;
      }

      result = outcome.ResponseStatus;
    }
    else if (PolicyFromLocalFiles && File.Exists(_localFileForStartupPolicy))
    {
      _logService.WriteTrace($"Getting StartupPolicy from '{_localFileForStartupPolicy}'");

      var localReader = new LocalPolicyFileReader(_logService,_config, _applicationPaths, _regKeyHelper);
      var outcome = await localReader.ReadLocalStartupPolicy(_localFileForStartupPolicy);
      result = outcome.ResponseStatus;
      // Unlike the service path, the local file result replaces any earlier policy, even with
      // null.
      _policy = outcome.Result;

      if (_policy != null)
      {
        _bifrostApiService.TenancyId = _policy.TenancyId;
      }
    }
    else
    {
      _logService.WriteError("No startup policy available");
      result = BifrostStatus.NotFound;
    }

    // The event fires on every outcome, including NotFound and failed requests, so handlers must
    // check the returned status or StartupPolicy themselves.
    StartupPolicyLoaded?.Invoke(this, EventArgs.Empty);
    return result;
  }

  /// <inheritdoc/>
  public Guid GetTenancyId()
  {
    if (_policy != null)
    {
      return _policy.TenancyId;
    }

    // Throws whenever no policy has been loaded, including after a load that returned no result.
    throw new Exception("Policy is null");
  }

  /// <inheritdoc/>
  public Guid GetSessionId()
  {
    if (_policy != null)
    {
      // The session id comes from the API service, but it is only handed out once a startup policy
      // exists.
      return _bifrostApiService.SessionId;
    }

    throw new Exception("Policy is null");
  }

  /// <inheritdoc/>
  public async Task LoadMappingGroup(Guid tenancyId, Guid applicationId, string? preferredMappingGroupId = null)
  {
    // Cleared first so a failed or empty load leaves no stale groups behind; MappingPolicy then
    // falls back to an empty MappingGroups.
    _driveMapping = null;
    // An unparsable or null preferredMappingGroupId leaves preferredMappingGroupGuid as
    // Guid.Empty, which is sent to the service and later means "use the default group".
    Guid.TryParse(preferredMappingGroupId, out Guid preferredMappingGroupGuid);

    if (!PolicyFromLocalFiles)
    {
      _logService.WriteTrace($"Getting MappingGroupPolicy from bifrost");
      var mappingGroupsResult = await _bifrostApiService.GetMappingGroupRequest(
        tenancyId,
        applicationId,
        preferredMappingGroupGuid);

      if (mappingGroupsResult.ResponseStatus == BifrostStatus.Success)
      {
        _driveMapping = mappingGroupsResult.Result;
        if (_driveMapping != null)
        {
          foreach (var group in _driveMapping.Value)
          {
            foreach (var drive in group.Drives)
            {
              var cloudDriveSetting = drive.CloudDriveSetting != null ? drive.CloudDriveSetting : "null";
              _logService.WriteDebug("GetMappinGroupRequest:Result, MappingGroupId: {0}; Drive: {1}; DriveType: {2}; CloudDriveSetting: {3}",
                args: new object[] { drive.MappingGroupId, drive.DriveLetter, drive.DriveType.ToString(), cloudDriveSetting });
            }
          }
        }
      }
    }
    else if (PolicyFromLocalFiles && File.Exists(_localFileForMappingGroupPolicy))
    {
      _logService.WriteTrace($"Getting MappingGroupPolicy from '{_localFileForMappingGroupPolicy}'");

      var localReader = new LocalPolicyFileReader(_logService, _config, _applicationPaths, _regKeyHelper);
      var mappingGroupsResult = await localReader.ReadLocalMappingGroup(_localFileForMappingGroupPolicy);
      _driveMapping = mappingGroupsResult.Result;
    }
    else
    {
      _logService.WriteError("No mapping group policy available");
    }


    // Returns before anything is added to the mount list, so a load with no groups leaves
    // MappingGroupsToMount unchanged.
    if (_driveMapping == null || _driveMapping?.Value?.Count == 0)
    {
      _logService.WriteWarning("There are no mapping groups available");
      return;
    }

    // Registry-selected policies are fetched only for service-loaded groups; local development
    // files are used as they are.
    if (!PolicyFromLocalFiles)
    {
      await LoadAndApplyCustomPoliciesFromRegistry(_driveMapping, tenancyId);
    }

    // The preferred group wins only when its id parsed to a non-empty Guid and that id is present;
    // otherwise the group flagged IsDefault is used, and First throws if no group has IsDefault
    // set.
    var mappingGroupToUse = preferredMappingGroupGuid != Guid.Empty
      && _driveMapping.Value.Any(x => x.Id == preferredMappingGroupGuid)
      ? _driveMapping.Value.First(x => x.Id == preferredMappingGroupGuid)
      : _driveMapping.Value.First(x => x.IsDefault);

    _logService.WriteDebug($"Resolving environment variables");
    var environmentVariableValidator = new EnvironmentVariableValidator(_environmentVariableHelper, _logService);
    // Environment variables are resolved only in the chosen group's drives; other groups keep
    // their raw labels and settings.
    foreach (var drive in mappingGroupToUse.Drives)
    {
      drive.Label = environmentVariableValidator.ValidateAndReplaceDriveLabel(drive.Label);
      drive.CloudDriveSetting = environmentVariableValidator.ValidateAndReplaceCloudDriveSettings(drive.CloudDriveSetting);
    }

    // Groups accumulate across calls and are never removed here, so calling LoadMappingGroup twice
    // lists two groups to mount.
    _mappingGroupsToMount.Add(mappingGroupToUse);
  }

  /// <summary>
  /// Checks for and applies custom policies from the registry.
  /// </summary>
  /// <param name="driveMapping">The <see cref="MappingGroups"/> object to which custom policies will be applied.</param>
  /// <param name="tenancyId">The tenancy identifier.</param>
  private async Task LoadAndApplyCustomPoliciesFromRegistry(
    MappingGroups driveMapping,
    Guid tenancyId)
  {
    // Each policy is applied in its own try block so that one failing lookup does not stop the
    // others from being applied.
    try
    {
      await ApplyFolderRedirectionPolicyAsync(driveMapping, tenancyId);
    }
    catch (Exception ex)
    {
      _logService.WriteError($"Failed to apply Folder Redirection Policy from registry: {ex.Message}");
    }

    try
    {
      await ApplyDriveCollaborationPolicyAsync(driveMapping, tenancyId);
    }
    catch (Exception ex)
    {
      _logService.WriteError($"Failed to apply Drive Collaboration Policy from registry: {ex.Message}");
    }

    try
    {
      await ApplyBandwidthPolicyAsync(driveMapping, tenancyId);
    }
    catch (Exception ex)
    {
      _logService.WriteError($"Failed to apply Bandwidth Policy from registry: {ex.Message}");
    }

    try
    {
      await ApplyCleanupPolicyAsync(driveMapping, tenancyId);
    }
    catch (Exception ex)
    {
      _logService.WriteError($"Failed to apply Cleanup Policy from registry: {ex.Message}");
    }
  }

  /// <summary>
  /// Applies the Folder Redirection Policy to the drives of the specified mapping groups.
  /// </summary>
  /// <remarks>If the Folder Redirection Policy cannot be retrieved or is invalid, no changes are made to the
  /// mapping group. This method logs warnings for malformed responses or missing policy data to aid
  /// troubleshooting.</remarks>
  /// <param name="driveMapping">The mapping group that contains drive mappings for which the Folder Redirection Policy should be applied.</param>
  /// <param name="tenancyId">The unique identifier for the tenant whose Folder Redirection Policy is to be applied.</param>
  private async Task ApplyFolderRedirectionPolicyAsync(MappingGroups driveMapping, Guid tenancyId)
  {
    // Every custom policy follows the same rule: an empty registry value means the feature is not
    // selected, an unparsable value is logged and skipped, and a failed or empty service response
    // leaves the drives untouched.
    string folderRedirectionRegistryEntry = this._regKeyHelper.GetStringValue("FolderRedirectionPolicyId");
    if (string.IsNullOrEmpty(folderRedirectionRegistryEntry))
    {
      return;
    }

    var storedFrPolicyRegistryGuid = Guid.TryParse(folderRedirectionRegistryEntry, out var frRegGuid);
    if (!storedFrPolicyRegistryGuid)
    {
      this._logService.WriteWarning($"Invalid {nameof(PolicyHandoverData.FolderRedirectionPolicyId)} {folderRedirectionRegistryEntry} read from registry - could not be parsed as a Guid");
      return;
    }

    var outcome = await _bifrostApiService.GetFolderRedirectionPolicyById(tenancyId, frRegGuid);
    if (outcome.ResponseStatus != BifrostStatus.Success)
    {
      this._logService.WriteWarning($"Malformed response from Bifrost from GetPolicyById with tenancy id : {tenancyId}, regId : {frRegGuid}, Bifrost status : {outcome.ResponseStatus}");
      return;
    }

    if (outcome.Result == null)
    {
      this._logService.WriteInfo($"Folder Redirection Policy is null or incomplete");
      return;
    }

    // An empty base folder is only logged; the policy is still attached to every drive.
    if (string.IsNullOrEmpty(outcome.Result.PolicyData.Data.BaseFolder))
    {
      this._logService.WriteWarning("Folder Redirection Policy baseFolder found but value is empty or null");
    }

    if(driveMapping?.Value is not null)
    {
      // Groups whose Drives list is null are skipped, while the policy is set on each drive of
      // every other group.
      foreach (var drive in driveMapping.Value.Where(groupMapping => groupMapping?.Drives is not null).SelectMany(groupMapping => groupMapping.Drives))
      {       
        drive.FolderRedirectionPolicy = outcome.Result;
      }
      this._logService.WriteInfo($"Folder Redirection Policy Id: {frRegGuid}");
    }
  }

  /// <summary>
  /// Applies the drive collaboration policy retrieved from the registry to the specified drive mapping group.
  /// </summary>
  /// <remarks>If the policy cannot be retrieved or is malformed, the method logs warnings and returns without
  /// applying any changes. The method does not apply the policy if the input or result is null.</remarks>
  /// <param name="driveMapping">The drive mapping group to which the drive collaboration policy will be applied.</param>
  /// <param name="tenancyId">The unique identifier for the tenancy whose policy is being retrieved.</param>
  private async Task ApplyDriveCollaborationPolicyAsync(MappingGroups driveMapping, Guid tenancyId)
  {
    string driveCollaborationRegistryEntry = this._regKeyHelper.GetStringValue("DriveCollaborationPolicyId");
    if (string.IsNullOrEmpty(driveCollaborationRegistryEntry))
    {
      return;
    }

    var storedPolicyRegistryGuid = Guid.TryParse(driveCollaborationRegistryEntry, out var dcRegGuid);
    if (!storedPolicyRegistryGuid)
    {
      this._logService.WriteWarning($"Invalid {nameof(PolicyHandoverData.DriveCollaborationPolicyId)} {driveCollaborationRegistryEntry} read from registry - could not be parsed as a Guid");
      return;
    }

    var outcome = await _bifrostApiService.GetDriveCollaborationPolicyById(tenancyId, dcRegGuid);

    if (outcome.ResponseStatus != BifrostStatus.Success)
    {
      this._logService.WriteWarning($"Malformed response from Bifrost from GetPolicyById with tenancy id : {tenancyId}, regId : {dcRegGuid}, Bifrost status : {outcome.ResponseStatus}");
      return;
    }

    if (outcome.Result == null)
    {
      this._logService.WriteInfo($"Drive Collaboration Policy is null or incomplete");
      return;
    }

    if (driveMapping?.Value is not null)
    {
      // Collaboration, bandwidth and cleanup policies are attached per mapping group, not per
      // drive.
      foreach (var mappingGroup in driveMapping.Value)
      {
        mappingGroup.DriveCollaborationPolicy = outcome.Result;
      }
      this._logService.WriteInfo($"Drive Collaboration Policy Id: {dcRegGuid}");
    }
  }

  /// <summary>
  /// Applies the bandwidth policy retrieved from the registry to the specified mapping group.
  /// </summary>
  /// <remarks>If the bandwidth policy is missing or invalid, no changes are made to the mapping group.
  /// This method logs warnings for malformed or incomplete policies.</remarks>
  /// <param name="driveMapping">The mapping group to which the bandwidth policy will be applied.</param>
  /// <param name="tenancyId">The unique identifier for the tenancy whose bandwidth policy is being applied.</param>
  private async Task ApplyBandwidthPolicyAsync(MappingGroups driveMapping, Guid tenancyId)
  {
    string bandwidthRegistryEntry = this._regKeyHelper.GetStringValue("BandwidthPolicyId");
    if (string.IsNullOrEmpty(bandwidthRegistryEntry))
    {
      return;
    }

    var storedBandwidthPolicyRegistryGuid = Guid.TryParse(bandwidthRegistryEntry, out var bwRegGuid);
    if (!storedBandwidthPolicyRegistryGuid)
    {
      this._logService.WriteWarning($"Invalid {nameof(PolicyHandoverData.BandwidthPolicyId)} {bandwidthRegistryEntry} read from registry - could not be parsed as a Guid");
      return;
    }

    var outcome = await _bifrostApiService.GetBandwidthPolicyById(tenancyId, bwRegGuid);
    if (outcome.ResponseStatus != BifrostStatus.Success)
    {
      this._logService.WriteWarning($"Malformed or null response from Bifrost from GetPolicyById with tenancy id : {tenancyId}, regId : {bwRegGuid}, Bifrost status : {outcome.ResponseStatus}");
      return;
    }

    if (outcome.Result == null)
    {
      this._logService.WriteInfo($"Bandwidth Policy is null or incomplete");
      return;
    }

    if (driveMapping?.Value is not null)
    {
      foreach (var mappingGroup in driveMapping.Value)
      {
        mappingGroup.BandwidthPolicy = outcome.Result;
      }
    }
    // Logged even when driveMapping has no groups to receive the policy.
    this._logService.WriteInfo($"Bandwidth Policy Id: {bwRegGuid}");
  }

  /// <summary>
  /// Applies the cleanup policy retrieved from the registry and Bifrost to the specified mapping group.
  /// </summary>
  /// <remarks>If no cleanup policy ID is found in the registry, or if the policy or mapping group is unavailable,
  /// the method performs no action.</remarks>
  /// <param name="driveMapping">The mapping group that receives the cleanup policy. If null, the policy is not applied.</param>
  /// <param name="tenancyId">The unique identifier for the tenancy whose cleanup policy is being retrieved.</param>
  private async Task ApplyCleanupPolicyAsync(MappingGroups driveMapping, Guid tenancyId)
  {
    string cleanupRegistryEntry = this._regKeyHelper.GetStringValue("CleanupPolicyId");
    if (string.IsNullOrEmpty(cleanupRegistryEntry))
    {
      return;
    }

    var storedCleanupPolicyRegistryGuid = Guid.TryParse(cleanupRegistryEntry, out var cuRegGuid);
    if (!storedCleanupPolicyRegistryGuid)
    {
      this._logService.WriteWarning($"Invalid {nameof(PolicyHandoverData.CleanupPolicyId)} {cleanupRegistryEntry} read from registry - could not be parsed as a Guid");
      return;
    }

    var outcome = await _bifrostApiService.GetCleanupPolicyById(tenancyId, cuRegGuid);
    if (outcome.ResponseStatus != BifrostStatus.Success)
    {
      this._logService.WriteWarning($"Malformed or null response from Bifrost from GetPolicyById with tenancy id : {tenancyId}, regId : {cuRegGuid}, Bifrost status : {outcome.ResponseStatus}");
      return;
    }

    if (outcome.Result == null)
    {
      this._logService.WriteInfo($"Cleanup Policy is null or incomplete");
      return;
    }

    if (driveMapping?.Value is not null)
    {
      foreach (var mappingGroup in driveMapping.Value)
      {
        mappingGroup.CleanupPolicy = outcome.Result;
      }
    }

    this._logService.WriteInfo($"Cleanup Policy Id: {cuRegGuid}");
  }

  /// <inheritdoc/>
  public bool PolicyFromLocalFiles { get; init; }

  /// <inheritdoc/>
  public bool NotificationsDisabled => _policy?.UserInterface?.PolicyData?.Data?.DisableToastNotifications == true;

  /// <inheritdoc/>
  public bool UserExitDisabled => _policy?.UserInterface?.PolicyData?.Data?.DisableUserExit == true;

  /// <inheritdoc/>
  public bool LicenceKeyUpdateDisabled => _policy?.UserInterface?.PolicyData?.Data?.DisableLicenseKeyUpdate == true;

  /// <inheritdoc/>
  public bool UserLanguageSelectionDisabled => _policy?.UserInterface?.PolicyData?.Data?.DisableUserLanguageSelection == true;

  /// <inheritdoc/>
  public bool DisableOperationalLevelOverride => _policy?.UserInterface?.PolicyData?.Data?.DisableOperationalLevelOverride == true;

  /// <inheritdoc/>
  public string? DefaultLanguage => _policy?.UserInterface?.PolicyData?.Data?.DefaultLanguage;

  /// <inheritdoc/>
  public string? BrowserTitle { get; set; }

  /// <inheritdoc/>
  public List<ProviderPolicy> Providers => _policy?.Providers ?? new List<ProviderPolicy>();

  /// <inheritdoc/>
  public LoggingPolicy Logging => _policy?.Logging ?? new LoggingPolicy();

  /// <inheritdoc/>
  public UserInterfacePolicy UIPolicy => _policy?.UserInterface ?? new UserInterfacePolicy();

  /// <inheritdoc/>
  public CleanupPolicy CleanupPolicy => _driveMapping?.Value.FirstOrDefault()?.CleanupPolicy ?? new CleanupPolicy();

  /// <inheritdoc/>
  public MappingGroups MappingPolicy => _driveMapping ?? new MappingGroups();

  /// <inheritdoc/>
  public StartupPolicy? StartupPolicy => _policy;

  /// <inheritdoc/>
  public IEnumerable<MappingGroup> MappingGroupsToMount => _mappingGroupsToMount;
}
