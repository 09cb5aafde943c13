// Stand-in for the client's core (PRIVERIO.Core, the native process whose path is the registry value
// CorePath), started the way 017's SpawnCoreService starts it:
//   --user_data_path <dir> --log_path <dir> --session_id <id> [--config <settings file>]
//   [--vdi --vdi_root_path <dir>] [--user_shared_cache_path <dir>]
// --config is the temp settings file of 017's ConfigGeneratorService (the generated config's values
// that differ from its defaults). The core listens on a Unix domain socket, <user_data_path>/grpc/
// core.<pid>.sock, and writes its "unix:<socket>" address on the first line of <user_data_path>/
// <pid>.grpc, where SpawnCoreService (and 009's add-ins) look for it; it also listens on
// <user_data_path>/grpc/priverio.wpf.grpc, the UI host address 010's Application connects to. Both
// serve InterfaceLink, UiHostGrpcService and CoAuthLink. Console lines: "show" sends a show event to
// the connected UIs, "quit" shuts down as OnUserQuit does. The file-system driver (mounted drives)
// is not stood in for.
using Lanlalor.Priverio.Ui;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace PriverioCore;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        var options = ParseArguments(args);
        if (!options.TryGetValue("--user_data_path", out var userDataPath) || string.IsNullOrEmpty(userDataPath))
        {
            Console.Error.WriteLine("usage: PriverioCore --user_data_path <dir> [--log_path <dir>] [--session_id <id>] [--config <file>] "
                + "[--vdi] [--vdi_root_path <dir>] [--user_shared_cache_path <dir>]");
            return 2;
        }

        var pid = Environment.ProcessId;
        var socketFolder = Path.Combine(userDataPath, "grpc");
        Directory.CreateDirectory(socketFolder);
        var coreSocket = Path.Combine(socketFolder, $"core.{pid}.sock");
        var uiHostSocket = Path.Combine(socketFolder, "priverio.wpf.grpc");
        var grpcFile = Path.Combine(userDataPath, pid + ".grpc");
        // A socket file left by an earlier run would keep the address from binding.
        File.Delete(coreSocket);
        File.Delete(uiHostSocket);

        var log = new CoreLog(options.GetValueOrDefault("--log_path"));
        var configPath = options.GetValueOrDefault("--config");
        log.Info($"PriverioCore stand-in, PID {pid}, session {options.GetValueOrDefault("--session_id")}, "
            + $"config {(string.IsNullOrEmpty(configPath) ? "defaults" : configPath)}");

        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(kestrel =>
        {
            kestrel.ListenUnixSocket(coreSocket, listen => listen.Protocols = HttpProtocols.Http2);
            kestrel.ListenUnixSocket(uiHostSocket, listen => listen.Protocols = HttpProtocols.Http2);
        });
        builder.Services.AddGrpc();
        builder.Services.AddSingleton(log);
        builder.Services.AddSingleton(new CoreDataStore(Path.Combine(userDataPath, "PriverioCore.data.json")));
        builder.Services.AddSingleton(LoadProviderConfig(configPath));
        builder.Services.AddSingleton<ProviderHost>();
        builder.Services.AddSingleton<UiHostService>();
        builder.Services.AddSingleton<InterfaceLinkService>();
        builder.Services.AddSingleton<CoAuthLinkService>();
        builder.Services.AddSingleton<CoreShutdown>();

        var app = builder.Build();
        app.MapGrpcService<InterfaceLinkService>();
        app.MapGrpcService<UiHostService>();
        app.MapGrpcService<CoAuthLinkService>();

        app.Services.GetRequiredService<ProviderHost>().Initialize();
        var shutdown = app.Services.GetRequiredService<CoreShutdown>();
        await app.StartAsync();

        // Written once the sockets listen; the name holds the PID SpawnCoreService waits for.
        var pending = Path.Combine(userDataPath, pid + ".tmp");
        File.WriteAllText(pending, "unix:" + coreSocket + Environment.NewLine);
        File.Move(pending, grpcFile, overwrite: true);
        log.Info($"Listening on unix:{coreSocket} (address in {grpcFile}); UI host on unix:{uiHostSocket}");
        log.Info("Console: 'show' sends a show event to connected UIs, 'quit' shuts down.");

        _ = Task.Run(() => ReadConsole(app.Services.GetRequiredService<UiHostService>(), shutdown));
        try
        {
            await app.WaitForShutdownAsync();
        }
        finally
        {
            File.Delete(grpcFile);
            File.Delete(coreSocket);
            File.Delete(uiHostSocket);
            log.Info("Stopped");
        }
        return 0;
    }

    /// <summary>
    /// "--name value" pairs; a flag followed by another option (or last) gets an empty value.
    /// </summary>
    private static Dictionary<string, string> ParseArguments(string[] args)
    {
        var options = new Dictionary<string, string>();
        for (var i = 0; i < args.Length; i++)
        {
            if (!args[i].StartsWith("--"))
            {
                continue;
            }
            var hasValue = i + 1 < args.Length && !args[i + 1].StartsWith("--");
            options[args[i]] = hasValue ? args[++i] : "";
        }
        return options;
    }

    /// <summary>
    /// The provider settings of the generated config (004's defaults, overlaid with the settings
    /// file), in the provider manager's own Config type, matched by name.
    /// </summary>
    private static Lanlalor.Providers.Types.Config LoadProviderConfig(string? configPath)
    {
        var config = string.IsNullOrEmpty(configPath) || !File.Exists(configPath)
            ? new PRIVERIO.Generated.Config.Config()
            : Priverio.Common.Helpers.JsonHelper.ReadExternalJsonFile<PRIVERIO.Generated.Config.Config>(configPath);
        return JsonConvert.DeserializeObject<Lanlalor.Providers.Types.Config>(JsonConvert.SerializeObject(config))!;
    }

    /// <summary>
    /// Ends quietly at the end of input (e.g. no console attached), leaving the core running.
    /// </summary>
    private static void ReadConsole(UiHostService uiHost, CoreShutdown shutdown)
    {
        string? line;
        while ((line = Console.ReadLine()) != null)
        {
            switch (line.Trim().ToLowerInvariant())
            {
                case "show":
                    uiHost.Show();
                    break;
                case "quit":
                    shutdown.Start();
                    return;
            }
        }
    }
}
