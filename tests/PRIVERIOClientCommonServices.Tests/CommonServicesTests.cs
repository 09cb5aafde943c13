using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using BriteNex.Client;
using BriteNex.Client.Extensions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Implementations;
using PRIVERIO.Client.CommonServices.Models.NotifyModel;
using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIOClientCommonServices.Tests;

/// <summary>
/// Each instance gets its own TempPaths and a policies folder written in the constructor; Dispose
/// releases the paths.
/// </summary>
public class PolicyAndConfigTests : IDisposable
{
    private static readonly Guid TenancyId = Guid.Parse("11111111-2222-3333-4444-555555555555");
    private static readonly Guid ApplicationId = Guid.Parse("66666666-7777-8888-9999-000000000000");
    private static readonly Guid GroupId = Guid.Parse("0f8fad5b-d9cb-469f-a165-70867728950e");

    private readonly TempPaths _paths = new() { CacheBasePathIsFromRegistry = true };
    private readonly ILog _log = new Log();
    /// <summary>
    /// Nothing listens at this address in these tests; data comes from the local policy files.
    /// </summary>
    private readonly Config _config = new() { ApiBaseUrl = "http://127.0.0.1:9" };

    public PolicyAndConfigTests()
    {
        var policies = Path.Combine(_paths.BaseDataDirectoryPath, "policies");
        Directory.CreateDirectory(policies);
        // The TENANCY and APPLICATION placeholders are replaced with the fixed GUIDs, so
        // assertions can compare the parsed ids.
        File.WriteAllText(Path.Combine(policies, "StartupPolicy.json"), """
            {"tenancyId":"TENANCY",
             "userInterface":{"name":"UI","policyData":{"data":{"defaultLanguage":"de","disableUserExit":true,"uploadVisibility":"Minimal"}}},
             "logging":{"policyData":{"data":{"maskPaths":true}}},
             "providers":[{"applicationId":"APPLICATION","assignmentStatus":"Assigned"}]}
            """.Replace("TENANCY", TenancyId.ToString()).Replace("APPLICATION", ApplicationId.ToString()));
        // Drive-setting keys are PascalCase here, unlike the camelCase API response below.
        // fileCacheMaxLifetimeSeconds is -5 for the config generator test.
        File.WriteAllText(Path.Combine(policies, "MappingGroup.json"), """
            [{"id":"GROUP","name":"Default","isDefault":true,
              "drives":[{"driveLetter":"T","label":"Teams","driveType":"DynamicMicrosoftTeams",
                         "driveSetting":{"modelType":"DynamicMicrosoftTeams","data":{"CacheLifetimeInSeconds":300,"IsMsIconsDisabled":true}}}],
              "cleanupPolicy":{"policyData":{"data":{"fileCacheQuotaBytes":1073741824,"fileCacheMaxLifetimeSeconds":-5,"databaseDefragOnStartup":true}}}}]
            """.Replace("GROUP", GroupId.ToString()));
        // With this set, the first test expects PolicyFromLocalFiles to be true.
        _config.DevelopmentLocalPoliciesPath = policies;
    }

    /// <summary>
    /// Builds a fresh PolicyService over the shared config and paths, with an empty registry for
    /// each call.
    /// </summary>
    private PolicyService NewPolicyService(BifrostApiService api) =>
        new(_log, _config, _paths, new DictionaryRegistry(), new EnvironmentVariableHelper(), api);

    [Fact]
    public async Task PolicyService_LoadsStartupPolicyAndMappingGroupFromLocalFiles()
    {
        // The API service is kept so the test can check that loading the startup policy also sets
        // its TenancyId.
        var api = new BifrostApiService(_log, _config, _paths, new DictionaryRegistry(), null!, "device");
        var policyService = NewPolicyService(api);

        Assert.True(policyService.PolicyFromLocalFiles);
        // The tenancy id, user-exit flag, language and providers are read after this call and must
        // match the file's values.
        Assert.Equal(BifrostStatus.Success, await policyService.LoadStartupPolicy(string.Empty, "3.0.0"));
        Assert.Equal(TenancyId, policyService.GetTenancyId());
        Assert.Equal(TenancyId, api.TenancyId);
        Assert.True(policyService.UserExitDisabled);
        Assert.Equal("de", policyService.DefaultLanguage);
        Assert.Equal(ApplicationId, Assert.Single(policyService.Providers).ApplicationId);

        // Loaded with the same tenancy and application ids that the startup policy file holds.
        await policyService.LoadMappingGroup(TenancyId, ApplicationId);

        var group = Assert.Single(policyService.MappingGroupsToMount);
        Assert.Equal(GroupId, group.Id);
        var drive = Assert.Single(group.Drives);
        Assert.Equal(PriverioDriveType.DynamicMicrosoftTeams, drive.DriveType);
        // Keys are looked up in lowercase here but in camelCase in the API test. JsonObject
        // lookups are case-sensitive by default, so the two paths produce differently cased keys.
        var setting = JsonNode.Parse(drive.CloudDriveSetting)!.AsObject();
        // The old lifetime name is moved to the delta cache key, next to the cache types.
        Assert.Equal(300, setting["deltacacheinstancelifetimeinseconds"]!.GetValue<int>());
        Assert.True(setting["ismsiconsdisabled"]!.GetValue<bool>());
        Assert.Equal("RegistryCachePathUserCacheUnaltered", setting["providercachetypes"]!.GetValue<string>());
        Assert.Equal(1073741824, policyService.CleanupPolicy.PolicyData.Data.FileCacheQuotaBytes);
    }

    [Fact]
    public async Task ConfigGeneratorService_WritesBaseConfigMergedWithCleanupPolicy()
    {
        var policyService = NewPolicyService(new BifrostApiService(_log, _config, _paths, new DictionaryRegistry(), null!, "device"));
        // The generator takes the cleanup policy from the service, so the mapping group must be
        // loaded first.
        await policyService.LoadMappingGroup(TenancyId, ApplicationId);
        var baseConfig = Path.Combine(_paths.BaseDataDirectoryPath, "config.json");
        // The base file holds values the policy overrides (quota 5, defrag false) and a Custom
        // section that must pass through unchanged.
        File.WriteAllText(baseConfig, """{"FileCacheQuotaBytes":5,"DatabaseDefragmentationOnStartup":false,"Custom":{"keep":1}}""");

        // CurrentProcessId goes between prefix and suffix in the output name, giving
        // config_4242.json.
        var generator = new ConfigGeneratorService(policyService, _config, Options.Create(new ConfigGeneratorOptions
        {
            BaseConfigFile = baseConfig, OutputConfigFilePrefix = "config", OutputConfigFileSuffix = ".json", CurrentProcessId = "4242"
        }), _log);
        try
        {
            await generator.AppendCleanupPolicyToConfigAsync();

            Assert.EndsWith("config_4242.json", generator.GetTempConfigFilePath);
            var written = JsonNode.Parse(File.ReadAllText(generator.GetTempConfigFilePath))!.AsObject();
            Assert.Equal(1073741824UL, written["FileCacheQuotaBytes"]!.GetValue<ulong>());
            Assert.True(written["DatabaseDefragmentationOnStartup"]!.GetValue<bool>());
            // A negative lifetime is clamped to 0, which differs from the default and is written.
            Assert.Equal(0u, written["FileCacheMaxLifetimeSecs"]!.GetValue<uint>());
            Assert.Equal(1, written["Custom"]!["keep"]!.GetValue<int>());
            // Settings left at their defaults are not written.
            Assert.False(written.ContainsKey("NetworkDriveVirtualHost"));
        }
        finally
        {
            // Runs in finally, so a failed assertion still removes the temp file; the assert after
            // the block checks that it did.
            generator.CleanupConfig();
        }
        Assert.False(File.Exists(generator.GetTempConfigFilePath));
    }

    public void Dispose() => _paths.Dispose();
}

/// <summary>
/// Each test starts its own ApiListener and builds the service against its base URL, so the
/// requests it receives can be inspected.
/// </summary>
public class BifrostApiServiceTests : IDisposable
{
    private static readonly Guid TenancyId = Guid.Parse("11111111-2222-3333-4444-555555555555");
    private static readonly Guid ApplicationId = Guid.Parse("66666666-7777-8888-9999-000000000000");
    private readonly TempPaths _paths = new() { CacheBasePathIsFromRegistry = true };
    private readonly ILog _log = new Log();
    /// <summary>
    /// Kept so Dispose can release the provider built in NewService; it stays null if NewService
    /// never ran.
    /// </summary>
    private ServiceProvider? _provider;

    /// <summary>
    /// BifrostApiClient.InitClient and SetExternalId build consumer signatures from
    /// WindowsIdentity.GetCurrent, which exists only on Windows. Here the API client is built from
    /// 006's AddBifrostClient and handed to BifrostApiClient, and the per-user signature that
    /// SetExternalId would store (sent on tenancy requests such as mapping groups) is set directly.
    /// </summary>
    private BifrostApiService NewService(string baseUrl)
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["BifrostClient:BaseUrl"] = baseUrl,
            ["BifrostClient:AuthUrl"] = baseUrl,
            ["BifrostClient:ClientId"] = "client",
            ["BifrostClient:ClientSecret"] = "secret",
            ["BifrostClient:Scope"] = "bifrost",
            ["BifrostClient:AppName"] = "PRIVERIO",
            ["BifrostClient:AppVersion"] = "3.0.0",
        }).Build();
        _provider = new ServiceCollection().AddBifrostClient(configuration, null, new BifrostApiClientLogger(_log)).BuildServiceProvider();
        var apiClient = new BifrostApiClient(_log, baseUrl, null!, _paths, _provider.GetRequiredService<IBifrostClient>());
        // GetField returns null for a missing name, so if the private field is renamed, the !
        // makes this line throw.
        typeof(BifrostApiClient).GetField("_requestOverrideConsumerSignature", BindingFlags.NonPublic | BindingFlags.Instance)!
            .SetValue(apiClient, HashGenerationHelper.CreateHash("3.0.0/user/127.0.0.1/licence/external/20250101"));
        return new BifrostApiService(_log, new Config { ApiBaseUrl = baseUrl }, _paths, new DictionaryRegistry(), null!, "dev", apiClient);
    }

    [Fact]
    public async Task GetMappingGroupRequest_FetchesDefaultGroupWithItsDrives()
    {
        // The response puts drives under mappings, with a $type entry and the camelCase
        // cacheLifetimeInSeconds key.
        using var api = new ApiListener(_ => (200, """
            {"@odata.count":1,"value":[{"id":"0f8fad5b-d9cb-469f-a165-70867728950e","name":"Default","isDefault":true,
              "tenancyId":"TENANCY","applicationId":"APPLICATION",
              "mappings":[{"id":"9b2c8f2e-34a1-4d8e-9a55-6a0d3f6b7c11","driveLetter":"T","label":"Teams","driveType":"DynamicMicrosoftTeams",
                           "driveSetting":{"modelType":"DynamicMicrosoftTeams","data":{"$type":"DynamicMicrosoftTeams","cacheLifetimeInSeconds":300}}}]}]}
            """.Replace("TENANCY", TenancyId.ToString()).Replace("APPLICATION", ApplicationId.ToString())));
        var service = NewService(api.BaseUrl);

        // With Guid.Empty as the last argument, the request asks for the default group, as the
        // $filter checked below shows.
        var result = await service.GetMappingGroupRequest(TenancyId, ApplicationId, Guid.Empty);

        Assert.Equal(BifrostStatus.Success, result.ResponseStatus);
        var seen = Assert.Single(api.Requests);
        Assert.Equal("GET", seen.Method);
        // %24 is the encoded '$' of the OData $filter; StartsWith allows more query parameters
        // after it.
        Assert.StartsWith($"/v1/tenancies/{TenancyId}/priverio/applications/{ApplicationId}/mapping-groups?%24filter=isdefault%20eq%20true", seen.PathAndQuery);
        var group = Assert.Single(result.Result!.Value);
        Assert.True(group.IsDefault);
        var drive = Assert.Single(group.Drives);
        Assert.Equal("T", drive.DriveLetter);
        Assert.Equal(PriverioDriveType.DynamicMicrosoftTeams, drive.DriveType);
        var setting = JsonNode.Parse(drive.CloudDriveSetting)!.AsObject();
        Assert.Equal(300, setting["deltaCacheInstanceLifetimeInSeconds"]!.GetValue<int>());
        // The old key must be gone once its value has moved to
        // deltaCacheInstanceLifetimeInSeconds.
        Assert.False(setting.ContainsKey("cacheLifetimeInSeconds"));
        Assert.Equal("RegistryCachePathUserCacheUnaltered", setting["providerCacheTypes"]!.GetValue<string>());
    }

    [Theory]
    [InlineData("License_Disabled", BifrostStatus.LicenceIssue)]
    [InlineData("License_Expired", BifrostStatus.LicenceExpired)]
    [InlineData("User_Count_Exceeded", BifrostStatus.LicenceUserCountExceeded)]
    [InlineData("Tenancy_Mismatch", BifrostStatus.WrongTenancy)]
    public async Task ValidateLicence_MapsLicenceRefusalToItsStatus(string reason, BifrostStatus expected)
    {
        // Every request gets the same 400 body with errorCode 1291; only errorReason changes from
        // case to case.
        using var api = new ApiListener(_ => (400, $$"""{"title":"Bad Request","status":400,"errorCode":1291,"errorReason":"{{reason}}"}"""));
        var service = NewService(api.BaseUrl);

        var status = await service.ValidateLicence("Windows", "10.0", "3.0.0", TenancyId);

        Assert.Equal(expected, status);
        var seen = Assert.Single(api.Requests);
        Assert.Equal("POST", seen.Method);
        Assert.Equal($"/v1/tenancies/{TenancyId}/priverio/licenses/validate", seen.PathAndQuery);
        // The device id and tenancy id are interleaved byte by byte before hashing: d,1,e,1,v,1.
        var expectedHash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("d1e1v1"))).ToLowerInvariant();
        // Compared as lowercase hex, unlike the uppercase output of CreateHash.
        Assert.Equal(expectedHash, JsonNode.Parse(seen.Body)!["hashedDeviceId"]!.GetValue<string>());
    }

    public void Dispose()
    {
        _provider?.Dispose();
        _paths.Dispose();
    }
}

/// <summary>
/// Messages are pushed through RaisingNotifyClient, and outcomes are counted through the service's
/// change and parsing-error events.
/// </summary>
public class NotifyApiServiceTests
{
    /// <summary>
    /// ACTIVE is replaced by each test, because the active delta period decides whether the message
    /// passes verification.
    /// </summary>
    private const string DriveItemChanged = """
        {"type":"DriveItemChangedEvent","version":"1","payload":{"notificationPeriod":60,"activeDeltaPeriod":ACTIVE,"fallbackDeltaPeriod":300,
         "resources":[{"subscriptionId":"3f2504e0-4f89-11d3-9a0c-0305e82c3301","clientState":"state","tenantId":"11111111-2222-3333-4444-555555555555",
                       "resource":"drives/b!abc/root","changeType":"updated","subscriptionExpirationDateTime":"2030-01-01T00:00:00Z"}]}}
        """;

    [Fact]
    public void PushNotification_IsParsedIntoDriveItemChangedEvent()
    {
        var channel = new RaisingNotifyClient();
        var service = new NotifyApiService(new Log(), channel);
        NotifyDriveItemChangedEventBody? received = null;
        var parsingErrors = 0;
        service.NotificationDriveItemChangedReceived += (_, body) => received = body;
        service.NotificationParsingError += (_, _) => parsingErrors++;

        channel.Receive(DriveItemChanged.Replace("ACTIVE", "30"));

        Assert.Equal(0, parsingErrors);
        Assert.NotNull(received);
        // The 30 put in place of ACTIVE must come back as the unsigned ActiveDeltaPeriod.
        Assert.Equal(30u, received!.Payload.ActiveDeltaPeriod);
        var resource = Assert.Single(received.Payload.Resources);
        Assert.Equal("drives/b!abc/root", resource.Resource);
        Assert.Equal("state", resource.ClientState);
    }

    /// <summary>
    /// Each entry breaks a single thing in an otherwise valid message.
    /// </summary>
    public static TheoryData<string> InvalidPayloads => new()
    {
        DriveItemChanged.Replace("ACTIVE", "0"),                              // a zero period fails verification
        DriveItemChanged.Replace("ACTIVE", "30").Replace("\"type\"", "\"kind\""), // no type property
        "[" + DriveItemChanged.Replace("ACTIVE", "30") + "]",                  // not a JSON object
    };

    [Theory]
    [MemberData(nameof(InvalidPayloads))]
    public void InvalidPushNotification_RaisesParsingErrorOnly(string payload)
    {
        var channel = new RaisingNotifyClient();
        var service = new NotifyApiService(new Log(), channel);
        var changes = 0;
        var parsingErrors = 0;
        service.NotificationDriveItemChangedReceived += (_, _) => changes++;
        service.NotificationParsingError += (_, _) => parsingErrors++;

        channel.Receive(payload);

        // A rejected message must raise exactly one parsing error and no change event.
        Assert.Equal(0, changes);
        Assert.Equal(1, parsingErrors);
    }
}

public class RegistryWatchServiceTests
{
    [Fact]
    public async Task KeysAddedBeforeStart_AreAllWatched()
    {
        var registry = new DictionaryRegistry();
        using var service = new RegistryWatchService(new Log(), registry,
            Options.Create(new RegistryWatchServiceOptions { PollIntervalTimespan = TimeSpan.FromMilliseconds(20) }));
        // A concurrent dictionary, because the handler may write from the polling side while the
        // test reads.
        var changed = new System.Collections.Concurrent.ConcurrentDictionary<string, string>();
        service.RegistryKeyChangedEventHandler += (_, e) => changed[e.Key] = e.NewValue;

        // Both watches are added and their values set before StartIfNeeded, so the first polls
        // have to report both keys.
        service.AddWatch("MappingGroupId", true);
        service.AddWatch("CorePath", true);
        registry.Values["MappingGroupId"] = "group";
        registry.Values["CorePath"] = "core";
        service.StartIfNeeded();

        // Polls up to 100 times at 20 ms, about 2 s, and stops as soon as both changes have
        // arrived.
        for (var i = 0; i < 100 && changed.Count < 2; i++) await Task.Delay(20);
        Assert.Equal("group", changed.GetValueOrDefault("MappingGroupId"));
        Assert.Equal("core", changed.GetValueOrDefault("CorePath"));
    }
}
