/*
 * Contract for a Windows app service link: register a channel, send string commands
 * asynchronously, and learn when the connection closes.
 */
using System.Threading.Tasks;
using Windows.ApplicationModel.AppService;
using Windows.Foundation;

namespace PRIVERIO.Client.WPF.Services.Interfaces
{
    public interface ISystemNotificationService
    {
        event TypedEventHandler<AppServiceConnection, AppServiceClosedEventArgs> ConnectionLost;
        Task SendCommand(string command);
        void RegisterChannel();
    }
}
