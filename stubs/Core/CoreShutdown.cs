// Stand-in for the core's orderly exit, asked for by InterfaceLink.OnUserQuit or the console line
// "quit": ProviderHost reports the shutdown, ends the provider sessions and reports it completed,
// the UI hosts' event streams end, then the process stops (exit code 0).
using Microsoft.Extensions.Hosting;

namespace PriverioCore;

public sealed class CoreShutdown
{
    private readonly ProviderHost _providers;
    private readonly UiHostService _uiHost;
    private readonly IHostApplicationLifetime _lifetime;
    private Task? _running;

    public CoreShutdown(ProviderHost providers, UiHostService uiHost, IHostApplicationLifetime lifetime)
    {
        _providers = providers;
        _uiHost = uiHost;
        _lifetime = lifetime;
        // Stopped another way (Ctrl+C, SIGTERM): the open streams end so the server can stop.
        lifetime.ApplicationStopping.Register(() =>
        {
            _providers.Reports.Complete();
            _uiHost.Events.Complete();
        });
    }

    /// <summary>
    /// Runs the shutdown once; later calls return the same run.
    /// </summary>
    public Task Start()
    {
        lock (this)
        {
            return _running ??= Task.Run(async () =>
            {
                await _providers.Quit();
                _uiHost.Events.Complete();
                _lifetime.StopApplication();
            });
        }
    }
}
