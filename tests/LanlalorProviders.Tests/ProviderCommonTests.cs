/*
 * Tests shared provider pieces in isolation: remote link generation and parsing, the check-out
 * manager's expiry cycle, local cache storage with its settings check, the multi-item cache
 * wrapper's flush and the shared-cache factory after a failed constructor. CreateLogger builds the
 * product Logger with an output delegate that pushes formatted lines into the static LogLines
 * queue, and the other test file reuses it. GatedCacheHandler holds each Update open until the
 * test completes its Gate, so a test can make changes while a flush is in flight.
 */
using System.Collections.Concurrent;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Models;
using Lanlalor.Providers.Common.Services;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using PRIVERIO.Client.Common.Enums;

namespace LanlalorProviders.Tests;

public class ProviderCommonTests
{
    /// <summary>
    /// Static and concurrent because loggers from every test, and from background work, write here.
    /// </summary>
    internal static readonly ConcurrentQueue<string> LogLines = new();

    /// <summary>The product's own logger, with the host delegates collecting the lines.</summary>
    internal static ILogger CreateLogger() =>
        new Logger((ctx, level, source, message) => LogLines.Enqueue($"{level} {source}: {message}"), () => false, (_, _) => { });

    /// <summary>
    /// One drive context passed to every manager and cache below.
    /// </summary>
    private static readonly CloudDriveContext Drive = new() { ApplicationId = "app-1", RootUrl = "https://contoso.example/sites/docs" };

    [Fact]
    public void RemoteLink_GeneratedLinkParsesBackToItsTypeAndParameters()
    {
        // The URL and the ids contain a space, an ampersand and a hash, which the link must carry
        // through encoding and decoding unchanged.
        var url = "https://contoso.example/sites/R&D Team/Shared Documents";
        var link = new RemoteLinkGenerator().AsSharePointSiteRemoteLink(url, "site 1", "unique#2").GetRemoteLink();

        var parser = new RemoteLinkParser(link);

        Assert.True(parser.IsRemoteLink());
        Assert.Equal(EndpointTypes.DirectSharePointSite, parser.GetEndpointType());
        Assert.Equal(url, parser.GetParam("url"));
        Assert.Equal("site 1", parser.GetParam("siteId"));
        Assert.Equal("unique#2", parser.GetParam("uniqueId"));
        // A hand-written link carrying only a type parameter yields Undefined rather than that
        // type.
        Assert.Equal(EndpointTypes.Undefined, new RemoteLinkParser("https://example/remotelink?type=DirectSharePointSite").GetEndpointType());
    }

    [Fact]
    public async Task CheckOutManager_RecordsCheckOutAndChecksItInAfterTheCleanupInterval()
    {
        // A one-second interval lets the check-in fire well inside the ten-second wait below.
        var config = new Config { CheckedOutFilesCleanupIntervalSecs = 1 };
        var configProvider = new ConfigProvider(() => config, null, null, null, null, null);
        var manager = new CheckOutManager(CreateLogger(), configProvider);
        var checkedOut = new ConcurrentQueue<string>();
        // RunContinuationsAsynchronously keeps the awaiting test code off the thread that calls
        // FileCheckedInDelegate.
        var checkedIn = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        manager.GetCheckedOutFilesDelegate = _ => new List<string>();
        manager.FileCheckedOutDelegate = (_, id) => checkedOut.Enqueue(id);
        manager.FileCheckedInDelegate = (_, id) => checkedIn.TrySetResult(id);
        // As the provider does: check the file in remotely, drop the record and confirm.
        manager.OnCheckInFile += (_, args) =>
        {
            manager.ResetCheckout(args.CloudDriveContext, args.RemoteId);
            args.Confirm();
        };

        manager.AddDrive(Drive, new CloudDriveCapabilities { CheckOutCapability = CloudDriveCheckOutCapability.None, CoAuthAllowed = true });
        try
        {
            Assert.True(manager.TryAddItem(Drive, "item-1"));
            // A second add of the same item returns false, and the check-out delegate fires only
            // for the first add.
            Assert.False(manager.TryAddItem(Drive, "item-1"));
            Assert.True(manager.IsItemCheckedOut(Drive, "item-1"));
            Assert.Equal(new[] { "item-1" }, checkedOut);

            // Completes when FileCheckedInDelegate reports the item after the interval, which
            // follows the OnCheckInFile handler above.
            var expired = await checkedIn.Task.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Equal("item-1", expired);
            // ResetCheckout in that handler has cleared the record.
            Assert.False(manager.IsItemCheckedOut(Drive, "item-1"));
        }
        finally
        {
            // The drive is removed whether or not the assertions passed.
            manager.RemoveDrive(Drive);
        }
    }

    [Fact]
    public async Task LocalCacheStorage_WritesEnvelopeUnderCacheLocationAndReadsItBack()
    {
        var cacheDir = Directory.CreateTempSubdirectory("prov-cache-");
        try
        {
            var config = new Config { ProviderCacheLocation = cacheDir.FullName };
            // The { Url } object is the part the stale check below changes.
            var settings = new DriveSettingsCacheProperties("Endpoint", new { Url = Drive.RootUrl }, ProviderCacheTypes.Local, 3600, 600);
            var executionHelper = new CacheStorageTypeExecutionHelper("LocalCacheStorage");
            // The file name is the instance name given to CacheHandler plus the .cdmcache
            // extension.
            var cacheFile = new FileInfo(Path.Combine(config.ProviderCacheLocation, "Endpoint-generic-CachedDelta.cdmcache"));

            var writer = new CacheHandler<CachedDelta>(Drive, CreateLogger(), settings, "Endpoint-generic-CachedDelta");
            // The true flag asks AddStorage to hydrate from storage; for the writer the file does
            // not exist yet.
            await writer.AddStorage(new LocalCacheStorage(Drive, executionHelper, CreateLogger(), cacheFile, CancellationToken.None), true);
            await writer.Update(new CachedDelta { DeltaToken = "token-7", Ids = ["a", "b"] });

            Assert.True(cacheFile.Exists);
            Assert.Contains("token-7", File.ReadAllText(cacheFile.FullName));

            // A second handler with the same settings reads back the file the writer left.
            var reader = new CacheHandler<CachedDelta>(Drive, CreateLogger(), settings, "Endpoint-generic-CachedDelta");
            await reader.AddStorage(new LocalCacheStorage(Drive, executionHelper, CreateLogger(), cacheFile, CancellationToken.None), true);

            Assert.True(reader.IsValid());
            Assert.Equal("token-7", reader.Retrieve()!.DeltaToken);
            Assert.Equal(new[] { "a", "b" }, reader.Retrieve()!.Ids);

            // Other mapping settings give another hash, so the stored envelope is not used.
            var otherSettings = new DriveSettingsCacheProperties("Endpoint", new { Url = "https://other" }, ProviderCacheTypes.Local, 3600, 600);
            // Hydrating with the changed Url makes Retrieve return null even though the same file
            // is read.
            var stale = new CacheHandler<CachedDelta>(Drive, CreateLogger(), otherSettings, "Endpoint-generic-CachedDelta");
            await stale.AddStorage(new LocalCacheStorage(Drive, executionHelper, CreateLogger(), cacheFile, CancellationToken.None), true);
            Assert.Null(stale.Retrieve());
        }
        finally
        {
            cacheDir.Delete(true);
        }
    }

    [Fact]
    public async Task MultiItemCacheWrapper_ChangeMadeWhileFlushingStaysMarkedForTheNextFlush()
    {
        // Update on this handler waits until Gate is completed, so the flush stays in flight.
        var handler = new GatedCacheHandler();
        var cache = new MultiItemCacheWrapper<SiteState>(handler, Drive, CreateLogger());
        await cache.AddOrUpdateItem("site-1", new SiteState { Name = "one" });

        // Started but not awaited, since it is waiting on the gate.
        var flush = cache.Flush();
        await cache.AddOrUpdateItem("site-2", new SiteState { Name = "two" });
        handler.Gate.SetResult();

        Assert.True(await flush);
        // The flush succeeds, yet RequiresFlush stays true because site-2 was added while it ran.
        Assert.True(cache.RequiresFlush);
    }

    [Fact]
    public async Task MultiItemCacheWrapper_FlushHandsTheHandlerACopyThatLaterChangesLeaveAlone()
    {
        var handler = new GatedCacheHandler();
        var cache = new MultiItemCacheWrapper<SiteState>(handler, Drive, CreateLogger());
        await cache.AddOrUpdateItem("site-1", new SiteState { Name = "one" });

        var flush = cache.Flush();
        await cache.AddOrUpdateItem("site-2", new SiteState { Name = "two" });
        await cache.TryRemoveItem("site-1");
        handler.Gate.SetResult();

        Assert.True(await flush);
        // The handler got only site-1: adding site-2 and removing site-1 afterward did not touch
        // the dictionary it was given.
        Assert.Equal(new[] { "site-1" }, handler.Updated!.Keys);
    }

    [Fact]
    public void MultiCacheHandlerWrapperFactory_SecondCallCreatesTheCacheAfterTheFirstFailed()
    {
        // The Guid suffix gives this run its own cache name.
        var name = "SiteState-" + Guid.NewGuid();
        var settings = new DriveSettingsCacheProperties("Endpoint", new { Url = Drive.RootUrl }, ProviderCacheTypes.Local, 3600, 600);
        var calls = 0;
        // The first constructor call throws IOException and every later one builds a real handler.
        Func<ICacheHandler<CacheDictionary<SiteState>>> handlerCtor = () => ++calls == 1
            ? throw new IOException("cache file in use")
            : new CacheHandler<CacheDictionary<SiteState>>(Drive, CreateLogger(), settings, name);

        Assert.Throws<IOException>(() => MultiCacheHandlerWrapperFactory.GetOrCreateSharedCache(name, handlerCtor, Drive, CreateLogger()));
        // The first failure does not stick to the name: this second call builds the cache, and
        // calls reaching 2 shows the constructor ran again.
        var cache = MultiCacheHandlerWrapperFactory.GetOrCreateSharedCache(name, handlerCtor, Drive, CreateLogger());

        Assert.True(cache.IsValid);
        Assert.Equal(2, calls);
    }

    /// <summary>
    /// Entry type held in the cache dictionaries.
    /// </summary>
    public class SiteState : CacheDictionaryItem
    {
        public string Name { get; set; }
    }

    /// <summary>Handler whose Update waits until the test opens the gate.</summary>
    private class GatedCacheHandler : ICacheHandler<CacheDictionary<SiteState>>
    {
        /// <summary>
        /// RunContinuationsAsynchronously keeps the flush's continuation from running inside the
        /// test's SetResult call.
        /// </summary>
        public TaskCompletionSource Gate { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public TimeSpan InstanceCacheLifetime => TimeSpan.FromHours(1);
        public TimeSpan ItemCacheLifetime => TimeSpan.FromHours(1);
        public string InstanceName => "gated";
        public int InstanceDispersionValue => 0;
        public int ItemDispersionValue => 0;
        public DateTime Expiry => DateTime.MaxValue;
        public Task AddStorage(ICacheStorage storage, bool hydrateFromStorage) => Task.CompletedTask;
        public bool HasMemoryCacheAvailable() => false;
        public bool IsExpired() => false;
        /// <summary>
        /// Holds no value of its own: IsValid is false and Retrieve returns null.
        /// </summary>
        public bool IsValid() => false;
        public Task HydrateMostRecentFromStorage(bool loadIfExpired = false) => Task.CompletedTask;
        public CacheDictionary<SiteState>? Retrieve() => null;
        public CacheDictionary<SiteState>? Updated { get; private set; }
        /// <summary>
        /// Keeps the exact dictionary it was given, then returns the gate's task so the caller
        /// waits for the test.
        /// </summary>
        public Task Update(CacheDictionary<SiteState> cachedValue) { Updated = cachedValue; return Gate.Task; }
        public Task Purge() => Task.CompletedTask;
    }

    /// <summary>
    /// Payload written and read back by the local cache test.
    /// </summary>
    public class CachedDelta
    {
        public string DeltaToken { get; set; }
        public List<string> Ids { get; set; }
    }
}
