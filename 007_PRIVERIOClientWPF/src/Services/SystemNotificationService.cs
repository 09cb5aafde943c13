/*
 * Registers a raw Windows push notification channel for the app. The key is given as URL-safe
 * base64 and decoded into a buffer, and the channel's address and expiry are then shown in a
 * message box.
 */
using PRIVERIO.Client.WPF.Services.Interfaces;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Windows;
using Windows.ApplicationModel.AppService;
using Windows.Foundation;
using Windows.Networking.PushNotifications;
using Windows.Storage.Streams;
using Convert = System.Convert;

namespace PRIVERIO.Client.WPF.Services;

public class SystemNotificationService : ISystemNotificationService
{
    /// <summary>
    /// Occurs when the app service connection is terminated
    /// </summary>
    public event TypedEventHandler<AppServiceConnection, AppServiceClosedEventArgs>? ConnectionLost;

    /// <summary>
    /// Declared async void, so callers cannot await it, and a failure during channel creation does
    /// not reach a try/catch around the call.
    /// </summary>
    public async void RegisterChannel()
    {
        PushNotificationChannel channel = await PushNotificationChannelManager.GetDefault()
            .CreateRawPushNotificationChannelWithAlternateKeyForApplicationAsync(
                ConvertUrlBase64EncodedStringToBuffer("someVeryLongKey"), "channelName");
        channel.PushNotificationReceived += Channel_PushNotificationReceived;
        MessageBox.Show($"WNS Push Notification Channel has been registered.\r\n\r\nChannel Uri: {channel.Uri}\r\n\r\nExpires: {channel.ExpirationTime}");
    }

    public Task SendCommand(string command)
    {
        return Task.CompletedTask;
    }

    private void Channel_PushNotificationReceived(PushNotificationChannel sender, PushNotificationReceivedEventArgs args)
    {
    }

    /// <summary>
    /// Turns URL-safe base64 into standard base64. Trailing dots are dropped, '-' and '_' become
    /// '+' and '/', and '=' padding is added until the length is a multiple of four.
    /// </summary>
    private IBuffer ConvertUrlBase64EncodedStringToBuffer(string urlBase64String)
    {
        var base64String = urlBase64String;
        while (base64String.Length > 0 && base64String.Last() == '.')
        {
            base64String = base64String.Remove(base64String.Length - 1);
        }
        base64String = base64String.Replace('-', '+');
        base64String = base64String.Replace('_', '/');
        // Example: 10 characters give (4 - 2) % 4 = 2 padding signs, while 8 give (4 - 0) % 4 = 0.
        // The outer modulo leaves an already aligned string unpadded.
        var paddedLength = (4 - base64String.Length % 4) % 4;
        base64String += new string('=', paddedLength);
        return Convert.FromBase64String(base64String).AsBuffer();
    }
}
