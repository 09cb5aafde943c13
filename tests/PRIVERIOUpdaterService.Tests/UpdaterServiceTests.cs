/*
 * Exercises the updater service parts one at a time against local resources. It covers policy
 * resolution from a response file merged with registry values, version polling and MSI staging
 * against a loopback HTTPS server, downgrade decisions, update-time scheduling, and command
 * dispatch with replay refusal and rollback. Options builds a fresh configuration on each call,
 * with the state, staging and response files all in the per-test temp folder. The registry is
 * served from dictionaries.
 */
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;
using PRIVERIO.Updater.Service.Security;
using PRIVERIO.Updater.Service.Security.Handlers;
using PRIVERIO.Updater.Service.Services;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIOUpdaterService.Tests;

public sealed class UpdaterServiceTests : IDisposable
{
    /// <summary>
    /// The first test puts the license key under RootKey and the scheduling overrides under
    /// UpdaterKey.
    /// </summary>
    private const string UpdaterKey = @"SOFTWARE\WELTERIA Cloud\Cloud Drive Mapper\Updater";
    private const string RootKey = @"SOFTWARE\WELTERIA Cloud\Cloud Drive Mapper";

    private readonly string _tempDir = Directory.CreateTempSubdirectory("upd-tests-").FullName;

    public void Dispose() => Directory.Delete(_tempDir, recursive: true);

    /// <summary>
    /// Local mode reads the policy from a JSON file. Two retries with a zero initial delay let the
    /// 503 test retry without waiting.
    /// </summary>
    private UpdaterOptions Options(string responseJson = null) => new()
    {
        PollInterval = TimeSpan.FromMinutes(5),
        RegistryRootPath = RootKey,
        UpdaterRegistryRootPath = UpdaterKey,
        LicenseKeyValueName = "LicenseKey",
        PolicySourceMode = PolicySourceMode.Local,
        LocalPolicyResponsePath = responseJson ?? Path.Combine(_tempDir, "response.json"),
        StateFilePath = Path.Combine(_tempDir, "state.json"),
        ArtifactStagingRootPath = Path.Combine(_tempDir, "Staging"),
        RetriableHttpMaxRetries = 2,
        RetriableHttpInitialDelay = TimeSpan.Zero
    };

    [Fact]
    public async Task SourceResolver_MergesHklmOverrideOverTenancyResponseJson()
    {
        var options = Options();
        File.WriteAllText(options.LocalPolicyResponsePath, """
            { "policy": { "data": {
                "selectedChannel": "Advance Release Group",
                "pollIntervalMinutes": 30,
                "updateNoSoonerThanDays": 2,
                "updateTarget": { "versionUrl": "https://updates.test/beta/version.txt", "msiUrl": "https://updates.test/beta/app.msi" },
                "schedule": { "allowedUpdateHours": ["01:00-03:00"] } } } }
            """);
        var hive = new InMemoryHive();
        hive.Keys[RootKey] = new() { ["LicenseKey"] = " LIC-1 " };
        // Offline mode off: only the scheduling values override the tenancy default.
        hive.Keys[UpdaterKey] = new() { ["PollIntervalMinutes"] = 10, ["AllowedUpdateHours"] = "22:00-06:00" };
        var state = new JsonStateStore(options);
        // Each ResolveAsync reads the hive again, as the later results after editing hive.Keys
        // show.
        var resolver = new UpdateSourceResolver(
            new UpdaterPolicyResolver(
                new HklmLicenseKeyProvider(hive, state, options),
                new TenancyDefaultPolicyProvider(new HttpClient(), options),
                new HklmPolicyOverrideProvider(hive, options),
                options),
            new OfflineChannelRegistryProvider(hive, options),
            options);

        var result = await resolver.ResolveAsync(CancellationToken.None);

        Assert.True(result.Success, result.Reason);
        Assert.Equal("policy", result.SourcePath);
        // The registry's 10 minutes beats the file's 30, and the hours window also comes from the
        // registry. The two-day delay is absent from the registry, so it stays from the file.
        Assert.Equal(TimeSpan.FromMinutes(10), result.Policy.PollInterval);
        // The file's selected channel name is expected to resolve to Beta, with the MSI URL taken
        // from its update target.
        Assert.Equal(UpdateChannel.Beta, result.Policy.UpdateSource.Channel);
        Assert.Equal("https://updates.test/beta/app.msi", result.Policy.UpdateSource.MsiUrl);
        Assert.Equal("22:00-06:00", result.Policy.SchedulingPolicy.AllowedUpdateHours);
        Assert.Equal(2, result.Policy.SchedulingPolicy.UpdateNoSoonerThanDays);

        // An HKLM restart trigger cannot be combined with the tenancy's hours window once merged.
        hive.Keys[UpdaterKey] = new() { ["UpdateOnNextRestart"] = 1 };
        hive.Keys[UpdaterKey].Remove("AllowedUpdateHours");
        var conflict = await resolver.ResolveAsync(CancellationToken.None);
        Assert.False(conflict.Success);
        Assert.Equal("policy-scheduler-mutually-exclusive", conflict.Code);

        // A malformed delay with no fallback value fails the read instead of being dropped.
        hive.Keys[UpdaterKey] = new() { ["UpdateNoSoonerThanDays"] = "abc" };
        var malformed = await resolver.ResolveAsync(CancellationToken.None);
        Assert.False(malformed.Success);
        Assert.Equal("machine-policy-update-no-sooner-than-days-invalid", malformed.Code);
    }

    [Fact]
    public async Task PollerAndStaging_FetchVersionAndMsiOverHttps_RetryingA503_AndRefuseWrongSha()
    {
        // Random bytes and their lowercase hex SHA-256, 64 characters long, which is the value the
        // staging result is expected to report.
        var msiBytes = RandomNumberGenerator.GetBytes(4096);
        var msiSha = Convert.ToHexString(SHA256.HashData(msiBytes)).ToLowerInvariant();
        // Counts requests per path; the lock keeps the count right if Kestrel handles two requests
        // at once.
        var hits = new Dictionary<string, int>();
        using var cert = CreateLoopbackCertificate();
        var builder = WebApplication.CreateSlimBuilder();
        // Port 0 lets the OS pick a free port, and the bound address is read from app.Urls after
        // StartAsync.
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0, l => l.UseHttps(cert)));
        await using var app = builder.Build();
        // Each path answers 503 once, then the content.
        app.Run(async context =>
        {
            var path = context.Request.Path.Value!;
            lock (hits)
            {
                hits[path] = hits.GetValueOrDefault(path) + 1;
                if (hits[path] == 1)
                {
                    context.Response.StatusCode = 503;
                    return;
                }
            }

            if (path == "/version.txt")
            {
                await context.Response.WriteAsync("3.25.0.100\n");
            }
            else
            {
                await context.Response.Body.WriteAsync(msiBytes);
            }
        });
        await app.StartAsync();
        var baseUri = new Uri(app.Urls.First());

        var options = Options();
        // The self-signed certificate chains to no trusted root, so the client accepts the server
        // only when its certificate hash equals the one generated here.
        using var http = new HttpClient(new SocketsHttpHandler
        {
            SslOptions = { RemoteCertificateValidationCallback = (_, c, _, _) => c?.GetCertHashString() == cert.GetCertHashString() }
        });
        var poll = await new ChannelVersionPoller(http, options).PollAsync(new Uri(baseUri, "/version.txt").ToString(), CancellationToken.None);

        Assert.True(poll.Success, poll.Message);
        Assert.Equal(new System.Version(3, 25, 0, 100), poll.Version);
        // Two hits: the first answer is a 503 and the retry gets the version text, whose trailing
        // newline the parse must accept.
        Assert.Equal(2, hits["/version.txt"]);

        var staging = new ArtifactStagingService(
            new ArtifactDownloader(http, options),
            new ArtifactIntegrityVerifier(new AuthenticodeSignatureVerifier()),
            options);
        var msiUri = new Uri(baseUri, "/app.msi");
        // Sixty-four zeros have the shape of a SHA-256 hex string but cannot match the download's
        // hash.
        var wrongSha = new string('0', 64);

        var refused = await staging.StageAsync(poll.Version, msiUri, wrongSha, CancellationToken.None);

        Assert.False(refused.Success);
        Assert.Equal("artifact-stage-integrity-failed", refused.Code);
        Assert.StartsWith("artifact-checksum-mismatch", refused.Reason);
        // The downloaded bytes are what the server sent, and the refused file is not kept.
        Assert.Equal(msiSha, refused.ArtifactSha256);
        // Again one 503 followed by one successful download.
        Assert.Equal(2, hits["/app.msi"]);
        Assert.False(File.Exists(refused.ArtifactPath));

        // The right hash alone is not enough: the Authenticode check stays in force (it cannot
        // pass off Windows, nor for an unsigned file).
        var unsigned = await staging.StageAsync(poll.Version, msiUri, msiSha, CancellationToken.None);
        Assert.False(unsigned.Success);
        Assert.StartsWith("artifact-signature-invalid", unsigned.Reason);
    }

    /// <summary>
    /// Rows: a newer target installs normally, an older target needs a downgrade, an equal version
    /// needs nothing, and no active version installs normally.
    /// </summary>
    [Theory]
    [InlineData("3.24.1.0", "3.25.0.0", DowngradeDecisionType.StandardInstall)]
    [InlineData("3.25.0.0", "3.24.1.0", DowngradeDecisionType.DowngradeRequired)]
    [InlineData("3.25.0.0", "3.25.0.0", DowngradeDecisionType.NoInstallRequired)]
    [InlineData("", "3.25.0.0", DowngradeDecisionType.StandardInstall)]
    public void DowngradeOrchestrator_DecidesFromActiveAndTargetVersion(string active, string target, DowngradeDecisionType expected)
    {
        var orchestrator = new DowngradeOrchestrator(
            new MsiInstallOrchestrator(new MsiInstallExecutor(), Options()),
            new LegacyUninstallCommandRunner());

        // Decide takes the active version as a string, which may be empty, and the target as a
        // parsed Version.
        Assert.Equal(expected, orchestrator.Decide(active, System.Version.Parse(target)).Type);
    }

    /// <summary>
    /// The window 22:00-06:00 spans midnight: 23:30 is inside, while 06:00 and 12:00 are outside,
    /// so the end is exclusive. With no window, a release one day old passes a one-day delay and
    /// fails a two-day one.
    /// </summary>
    [Theory]
    [InlineData("22:00-06:00", 0, 23, 30, true)]
    [InlineData("22:00-06:00", 0, 6, 0, false)]
    [InlineData("22:00-06:00", 0, 12, 0, false)]
    [InlineData("", 2, 12, 0, false)] // released one day ago, two days required
    [InlineData("", 1, 12, 0, true)]
    public void SchedulingEvaluator_AppliesHoursWindowAndNoSoonerThanDays(string hours, int days, int hour, int minute, bool allowed)
    {
        // Each row gives a local clock time that is converted to UTC, so it names the same
        // wall-clock moment in any machine time zone.
        var nowUtc = new DateTimeOffset(new DateTime(2026, 3, 10, hour, minute, 0, DateTimeKind.Local)).ToUniversalTime();
        // The candidate release is exactly one day before now, the age that the delay rows
        // measure.
        var state = new UpdaterState { SchedulerCandidateReleaseTimestampUtc = nowUtc.AddDays(-1) };

        var decision = new UpdateSchedulingEvaluator().Evaluate(
            new UpdaterSchedulingPolicy(hours, UpdateOnNextRestart: false, UpdateNoSoonerThanDays: days),
            state,
            new System.Version(3, 25, 0, 0),
            nowUtc);

        Assert.Equal(allowed, decision.IsAllowed);
        // Evaluate also records the candidate version in the state it is given.
        Assert.Equal("3.25.0.0", state.SchedulerCandidateVersion);
    }

    [Fact]
    public void CommandDispatcher_RefusesReplayedNonce_AndRollbackRestoresPreviousVersion()
    {
        var options = Options();
        var stateStore = new JsonStateStore(options);
        // Seeds the state file with the older version active, matching a product code in the
        // version store.
        stateStore.Write(new UpdaterState { ActiveVersion = "3.24.1.0", ActiveProductCode = "{OLD}" });
        var versions = new InMemoryVersionStore();
        versions.ProductCodes[new System.Version(3, 24, 1, 0)] = "{OLD}";
        versions.ProductCodes[new System.Version(3, 25, 0, 0)] = "{NEW}";
        var log = new Log();
        var dispatcher = new CommandDispatcher(
            [new SetActiveVersionHandler(versions, stateStore, log), new RollbackVersionHandler(versions, stateStore, log)],
            new NonceStore(),
            log);
        var setActive = new CommandRequest("SetActiveVersion", "nonce-1", DateTimeOffset.UtcNow, "3.25.0.0");

        Assert.True(dispatcher.Dispatch(setActive).Success);
        Assert.Equal("{NEW}", stateStore.Read().ActiveProductCode);

        // The with expression copies the request but keeps nonce-1, so the dispatcher refuses it
        // as a replay and the newer version stays active.
        var replay = dispatcher.Dispatch(setActive with { Version = "3.24.1.0" });
        Assert.False(replay.Success);
        Assert.Equal("3.25.0.0", stateStore.Read().ActiveVersion);

        // A fresh nonce is accepted. The rollback restores the earlier version and product code
        // and leaves no rollback marker behind.
        Assert.True(dispatcher.Dispatch(new CommandRequest("RollbackVersion", "nonce-2", DateTimeOffset.UtcNow)).Success);
        var restored = stateStore.Read();
        Assert.Equal(("3.24.1.0", "{OLD}"), (restored.ActiveVersion, restored.ActiveProductCode));
        Assert.Null(restored.RollbackMarker);
    }

    private static X509Certificate2 CreateLoopbackCertificate()
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var san = new SubjectAlternativeNameBuilder();
        san.AddIpAddress(IPAddress.Loopback);
        request.CertificateExtensions.Add(san.Build());
        using var ephemeral = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddMinutes(-5), DateTimeOffset.UtcNow.AddHours(1));
        // Round-tripping through a PFX export gives a certificate with its own importable private
        // key, which TLS on Windows needs. The ephemeral certificate and key are disposed
        // afterwards.
        return X509CertificateLoader.LoadPkcs12(ephemeral.Export(X509ContentType.Pfx), null);
    }
}
