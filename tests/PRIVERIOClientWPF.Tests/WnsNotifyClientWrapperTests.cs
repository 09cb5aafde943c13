/*
 * Checks that the lines the notification child process writes through IPCHandler are decoded by
 * the wrapper's private ParseMessage into start and push events. WrittenByNotificationProcess
 * captures IPCHandler's console output and splits it into lines. Each line is then passed to
 * ParseMessage by reflection, one call per line, as the output-received event would pass it. The
 * second test feeds lines that are not valid messages ahead of a good one and expects only the
 * good one to raise an event.
 */
using System.Reflection;
using System.Text;
using Microsoft.Extensions.Options;
using Microsoft.Win32;
using PRIVERIO.Client.CommonServices.CustomEventArgs;
using PRIVERIO.Client.Notification.Options;
using PRIVERIO.Client.NotificationProcess.Handlers;
using PRIVERIO.Client.WPF.Services;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

// IPCHandler writes to the process-wide Console.Out, which this test redirects.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PRIVERIOClientWPF.Tests;

/// <summary>
/// Process 020 reports to the UI on its standard output through IPCHandler ("KEYWORD HEX" lines);
/// WnsNotifyClientWrapper reads each line of the child's output with its message parser. The lines
/// here are written by 020's own IPCHandler and handed to the parser one by one, as
/// OutputDataReceived does (starting the child needs Windows 10 19041+ and the Windows App SDK).
/// </summary>
public class WnsNotifyClientWrapperTests
{
    private sealed class NoRegistry : IRegistryKeyOperations
    {
        public object? RetrieveRegValue(RegistryHive registryHive, string keyPath, string valueName) => null;
        public string[] GetSubKeyNames(RegistryHive registryHive, string keyPath) => [];
    }

    /// <summary>
    /// Swaps Console.Out for a StringWriter only while write runs, and restores it in finally even
    /// if write throws. The captured text is split on the platform newline with empty pieces
    /// dropped.
    /// </summary>
    private static string[] WrittenByNotificationProcess(Action write)
    {
        var original = Console.Out;
        var captured = new StringWriter();
        Console.SetOut(captured);
        try
        {
            write();
        }
        finally
        {
            Console.SetOut(original);
        }
        return captured.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void Parser_DecodesStartupNotificationAndInfoLinesWrittenByTheNotificationProcess()
    {
        const string channelUri = "https://wns2-par02p.notify.windows.com/w/?token=AwYAAAB%2b\nÄ";
        var toast = Encoding.UTF8.GetBytes("<toast><visual><binding template=\"ToastGeneric\"><text>Grüße</text></binding></visual></toast>");
        var lines = WrittenByNotificationProcess(() =>
        {
            IPCHandler.WriteToStandardOutputInfo("Channel requested\r\nsecond line");
            IPCHandler.WriteToStandardOutputStartup(channelUri);
            IPCHandler.WriteToStandardOutputNotification(toast);
        });
        // Three messages give three lines even though the info text and the channel string contain
        // line breaks, because each encoded message stays on one line.
        Assert.Equal(3, lines.Length);

        ILog log = new Log();
        var registry = new RegistryKeyHelper(log, new NoRegistry());
        var wrapper = new WnsNotifyClientWrapper(log, registry, new RunTimeInstallerService(log, registry),
            Options.Create(new WnsNotifyClientWrapperOptions()));
        var started = new List<PriverioPushNotificationStartReceivedEventArgs>();
        var received = new List<PriverioPushNotificationReceivedEventArgs>();
        wrapper.PushNotificationStartReceived += (_, e) => started.Add(e);
        wrapper.PushNotificationReceived += (_, e) => received.Add(e);
        // ParseMessage is private, so it is looked up by name. If it were renamed, GetMethod would
        // return null and the ! would fail the test at the first Invoke.
        var parse = typeof(WnsNotifyClientWrapper).GetMethod("ParseMessage", BindingFlags.NonPublic | BindingFlags.Instance)!;

        foreach (var line in lines)
            parse.Invoke(wrapper, [line]);

        // The channel string must come back exactly, line break and non-ASCII letter included, and
        // the toast must arrive as the same bytes.
        Assert.Equal(channelUri, Assert.Single(started).NotificationUrl);
        Assert.Equal(toast, Assert.Single(received).Payload);
    }

    [Fact]
    public void Parser_SkipsAnOutputLineThatIsNotHexAndKeepsReading()
    {
        var lines = WrittenByNotificationProcess(() => IPCHandler.WriteToStandardOutputStartup("https://wns2-par02p.notify.windows.com/w/"));

        ILog log = new Log();
        var registry = new RegistryKeyHelper(log, new NoRegistry());
        var wrapper = new WnsNotifyClientWrapper(log, registry, new RunTimeInstallerService(log, registry),
            Options.Create(new WnsNotifyClientWrapperOptions()));
        var started = new List<PriverioPushNotificationStartReceivedEventArgs>();
        wrapper.PushNotificationStartReceived += (_, e) => started.Add(e);
        var parse = typeof(WnsNotifyClientWrapper).GetMethod("ParseMessage", BindingFlags.NonPublic | BindingFlags.Instance)!;

        // A line with no hex part and a bare keyword must be skipped. An exception thrown inside
        // ParseMessage would surface from Invoke as a TargetInvocationException and fail the test.
        parse.Invoke(wrapper, ["Windows App SDK runtime loaded"]);
        parse.Invoke(wrapper, ["STARTUP"]);
        parse.Invoke(wrapper, [lines.Single()]);

        Assert.Equal("https://wns2-par02p.notify.windows.com/w/", Assert.Single(started).NotificationUrl);
    }
}
