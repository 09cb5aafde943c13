/*
 * Downloads a versioned GCR package once per target path, unpacks it on disk and, for assembly
 * modules, loads the main module and builds an instance of the requested type. GetGcrContentAsync
 * drives the whole flow: it resolves the version, reads the metadata, downloads when the archive
 * is absent, optionally mirrors it into a temp subfolder, extracts it and then creates the
 * instance. A static semaphore per archive path serialises concurrent callers, so only one of them
 * downloads and extracts a given file at a time. The caller's action hook is applied to every
 * request sender before it runs.
 */
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Loader;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Tenancies;
using Renrolor.Platform.Exceptions.Client.BadRequest;
using Renrolor.Platform.Exceptions.Models;

namespace BriteNex.Client.Extensions;

public static class GcrDownloadExtensions
{
    /// <summary>
    /// One single-slot semaphore per full archive path, created on first use and shared by all
    /// calls in the process.
    /// </summary>
    private static readonly ConcurrentDictionary<string, SemaphoreSlim> semaphores = new();

    public static async Task<(string gcrFullPath, T instance)> GetGcrContentAsync<T>(this ITenanciesTenancyIdGcrsGcrIdNode builder, VersionType? versionType, string? version = null, bool cleanupOldVersions = true, Action<IRequestSender>? action = null, CancellationToken cancellationToken = default)
    {
        // An explicit version wins; otherwise the latest version is fetched, filtered by
        // versionType when one is given.
        version =
            string.IsNullOrEmpty(version) ?
                await GetGcrVersionAsync(builder, versionType, action) :
                version;

        var gcrRequestSender = builder.Request().Get();
        if (action != null) action(gcrRequestSender);

        var apiOptions = gcrRequestSender.Options;

        var gcrMetadata = await gcrRequestSender.ExecuteAsync(cancellationToken);
        // Without a configured GcrFolder, the root is a "GCR" folder beside the executing
        // assembly; a configured path has its environment variables, such as %TEMP%, expanded.
        var gcrRootFolder = string.IsNullOrEmpty(apiOptions.GcrFolder)
            ? Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "GCR")
            : Environment.ExpandEnvironmentVariables(apiOptions.GcrFolder);

        // Each GCR version gets its own folder; for example, Id 42 and version 1.3 give "42_1.3",
        // which cleanup later matches by the "42_" prefix.
        var workingSubFolder = $"{gcrMetadata.Id}_{version}";

        var gcrPath = Path.Combine(gcrRootFolder, workingSubFolder);
        var gcrFullPath = Path.Combine(gcrPath, gcrMetadata.Name);
        var moduleNameExtension = Path.GetExtension(gcrMetadata.MainModuleName);

        var semaphore = semaphores.GetOrAdd(gcrFullPath, _ => new SemaphoreSlim(1, 1));

        await semaphore.WaitAsync(cancellationToken);

        try
        {
            // An existing archive file is taken as proof that the version is already present, so
            // download and extraction are skipped.
            var isNewVersionProcessed = !File.Exists(gcrFullPath);
            if (isNewVersionProcessed)
            {
                var gcrContentRequestSender =
                    versionType is null ?
                        builder.Versions[version].Content.Request().Get() :
                        builder.Versions[version].Content.Request().VersionType(versionType.Value).Get();

                await DownloadGcrAsync(gcrContentRequestSender, gcrFullPath, action, cancellationToken);
            }

            // When a temp folder is configured, the paths switch to the temp copy, so extraction
            // and loading happen there instead.
            if (!string.IsNullOrEmpty(apiOptions.GcrRelativeTempFolder))
            {
                (gcrPath, gcrFullPath, var isTempVersionProcessed) = ProcessTempFolder(gcrMetadata, apiOptions, gcrFullPath, gcrRootFolder, workingSubFolder);
                isNewVersionProcessed = isTempVersionProcessed || isNewVersionProcessed;
            }

            if (isNewVersionProcessed)
            {
                try
                {
                    ExtractGcrFileToFolder(gcrMetadata, gcrFullPath, gcrPath, cleanupOldVersions);
                }
                catch
                {
                    // Deleting the archive after a failed extraction makes the next call treat the
                    // version as new and download it again.
                    File.Delete(gcrFullPath);
                    throw;
                }
            }
        }
        finally
        {
            semaphore.Release();
        }

        // Instance creation runs outside the lock, once the files are in place.
        return CreateGcrInstance<T>(gcrRequestSender, gcrMetadata, gcrPath, moduleNameExtension);
    }

    private static async Task DownloadGcrAsync(ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeGetRequestSender gcrContentRequestSender, string gcrFullPath, Action<IRequestSender>? action = null, CancellationToken cancellationToken = default)
    {
        // The version folder is created first, because writing the file fails if the folder does
        // not exist.
        Directory.CreateDirectory(Path.GetDirectoryName(gcrFullPath)!);

        if (action != null) action(gcrContentRequestSender);

        // The whole body is buffered in memory before it is written to disk.
        var rawResult = await gcrContentRequestSender.ExecuteRawAsync(cancellationToken);
        var content = await rawResult.Content.ReadAsByteArrayAsync(cancellationToken);

        await File.WriteAllBytesAsync(gcrFullPath, content, cancellationToken);
    }

    private static void ExtractGcrFileToFolder(GcrMetadata gcrMetadata, string gcrFullPath, string gcrPath, bool cleanupOldVersions)
    {
        // Contents are extracted next to the archive, inside its own version folder.
        string extractFolder = Path.GetDirectoryName(gcrFullPath)!;

        if (cleanupOldVersions)
        {
            // Cleanup deletes sibling folders of the same GCR Id whose path differs from gcrPath;
            // with a temp folder, only folders inside the temp root are touched.
            var folderPath = Directory.GetParent(extractFolder);

            try
            {
                Directory.GetDirectories(folderPath!.FullName)
                    .Where(x => Path.GetFileName(x).StartsWith($"{gcrMetadata.Id}_", StringComparison.Ordinal) && x != gcrPath)
                    .ToList()
                    .ForEach(x => Directory.Delete(x, true));
            }
            catch (Exception e)
            {
                throw new LanlalorBadRequestException(new ProblemDetails { Detail = "Unable to delete previous version due to " + e.Message });
            }
        }

        // Only .zip archives are unpacked; other files stay as downloaded.
        if (Path.GetExtension(gcrFullPath) == ".zip")
            ZipFile.ExtractToDirectory(gcrFullPath, extractFolder);
    }

    /// <summary>
    /// An .exe module returns its path with no instance. A .dll must exist in gcrPath and is loaded
    /// in a collectible load context. Any other extension is rejected. The first returned item is
    /// the main module path, not the archive path.
    /// </summary>
    private static (string gcrPath, T? instance) CreateGcrInstance<T>(ITenanciesTenancyIdGcrsGcrIdNodeGetRequestSender gcrRequestSender, GcrMetadata gcrMetadata, string gcrPath, string moduleNameExtension)
    {
        var moduleFullPath = Path.Combine(gcrPath, gcrMetadata.MainModuleName);
        switch (moduleNameExtension)
        {
            case ".exe":
                return new ValueTuple<string, T?>(moduleFullPath, default);

            case ".dll":
                if (!File.Exists(moduleFullPath))
                    throw new LanlalorBadRequestException(new ProblemDetails { Detail = $"The file with the meta module name {gcrMetadata.MainModuleName} does not match the gcr name" });
                break;

            default:
                throw new LanlalorBadRequestException(new ProblemDetails { Detail = $"File extension {moduleNameExtension} is unsupported." });
        }

        var assemblyLoadContext = new AssemblyLoadContext(moduleFullPath, true);
        Assembly assembly;
        try
        {
            assembly = assemblyLoadContext.LoadFromAssemblyPath(moduleFullPath);
        }
        catch (Exception e)
        {
            throw new LanlalorBadRequestException(new ProblemDetails { Detail = $"Unable to Load the assembly : {e.Message}" });
        }

        // Single throws unless exactly one type in the assembly is assignable to T.
        var instance = CreateInstance<T>(assembly.GetTypes().Single(t => typeof(T).IsAssignableFrom(t)), gcrRequestSender.ServiceProvider);   
        assemblyLoadContext.Unload();

        return ValueTuple.Create(moduleFullPath, instance);
    }

    /// <summary>
    /// Copies the archive into GcrRelativeTempFolder/workingSubFolder under the root when the copy
    /// is absent, and reports whether it did. A fresh temp copy therefore triggers extraction even
    /// when the main archive already existed.
    /// </summary>
    private static (string gcrPath, string gcrFullPath, bool isNewVersionProcessed) ProcessTempFolder(GcrMetadata gcrMetadata, BifrostClientOptions apiOptions, string gcrFullPath, string gcrRootFolder, string workingSubFolder)
    {
        bool isNewVersionProcessed = false;
        var gcrPath = Path.Combine(gcrRootFolder, apiOptions.GcrRelativeTempFolder, workingSubFolder);
        var gcrTempFullPath = Path.Combine(gcrPath, gcrMetadata.Name);

        if (!File.Exists(gcrTempFullPath))
        {
            Directory.CreateDirectory(gcrPath);
            File.Copy(gcrFullPath, gcrTempFullPath, false);
            isNewVersionProcessed = true;
        }

        return new ValueTuple<string, string, bool>(gcrPath, gcrTempFullPath, isNewVersionProcessed);
    }

    private static async Task<string> GetGcrVersionAsync(ITenanciesTenancyIdGcrsGcrIdNode builder, VersionType? versionType, Action<IRequestSender>? action = null)
    {
        var latestGcrVersionRequestSender =
            versionType is null ?
                builder.Versions.Latest.Request().Get() :
                builder.Versions.Latest.Request().VersionType(versionType.Value).Get();

        if (action != null) action(latestGcrVersionRequestSender);

        return (await latestGcrVersionRequestSender.ExecuteAsync(CancellationToken.None)).Version;
    }

    /// <summary>
    /// Uses the first constructor that takes parameters, filling each from its default value or
    /// else from the service provider, which may return null. A type with only a parameterless
    /// constructor is built through Activator.
    /// </summary>
    private static T CreateInstance<T>(Type type, IServiceProvider serviceProvider)
    {
        var constructor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length > 0);

        return constructor != null
            ? (T)constructor.Invoke(constructor.GetParameters()
                .Select(p => p.HasDefaultValue ? p.DefaultValue : serviceProvider.GetService(p.ParameterType))
                .ToArray())
            : (T)Activator.CreateInstance(type);
    }
}
