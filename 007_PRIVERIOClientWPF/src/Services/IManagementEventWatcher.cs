/*
 * Interface over a WMI event watcher: an EventArrived event, Start and Stop, and disposal.
 */
using System.Management;

namespace PRIVERIO.Client.WPF.Services;

public interface IManagementEventWatcher : IDisposable
{
    event EventArrivedEventHandler EventArrived;
    void Start();
    void Stop();
}
