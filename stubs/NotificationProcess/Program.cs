// Stand-in for 020_PRIVERIO (PRIVERIO.Client.NotificationProcess.exe), the helper process that 007's
// WnsNotifyClientWrapper starts with the WELTERIA Notify app id to hold the Windows push (WNS)
// channel. WNS and the Windows App SDK can't be had here, so this speaks 020's protocol without them:
//   stdout  "STARTUP <hex of the UTF-8 channel URI>"   once the channel exists (020's IPCHandler)
//           "NOTIFICATION <hex of the push payload>"   for each push received
//           "INFO <hex of UTF-8 text>"                  for information
//   stdin   "STOP" ends it with exit code 0; a closed stdin ends it the same way ("lost master")
//   exit    1000 when the app id is missing or not a GUID (020's PROCESS_EXIT_WRONG_INPUT)
// The push service is played by a folder: each file put into the folder that the environment
// variable PRIVERIO_NOTIFY_STANDIN_INBOX names is sent as one NOTIFICATION (its bytes) and deleted.
using System.Text;

const int PROCESS_EXIT_NORMAL = 0;
const int PROCESS_EXIT_WRONG_INPUT = 1000;

if (args.Length == 0 || !Guid.TryParse(args[0], out var appId))
{
    Console.Error.WriteLine(args.Length == 0 ? "No WELTERIANotifyAppId found in args." : "WELTERIANotifyAppId not in correct GUID format.");
    return PROCESS_EXIT_WRONG_INPUT;
}

void WriteLine(string keyword, byte[] payload)
{
    lock (Console.Out)
    {
        Console.Out.WriteLine($"{keyword} {Convert.ToHexString(payload)}");
        Console.Out.Flush();
    }
}

using var stop = new CancellationTokenSource();
WriteLine("STARTUP", Encoding.UTF8.GetBytes($"https://notify.invalid/channel/{appId:N}"));

var inbox = Environment.GetEnvironmentVariable("PRIVERIO_NOTIFY_STANDIN_INBOX");
var pushes = Task.Run(async () =>
{
    if (string.IsNullOrEmpty(inbox))
        return;
    while (!stop.IsCancellationRequested)
    {
        foreach (var file in Directory.GetFiles(inbox).Order())
        {
            WriteLine("NOTIFICATION", File.ReadAllBytes(file));
            File.Delete(file);
        }
        try { await Task.Delay(50, stop.Token); } catch (OperationCanceledException) { }
    }
});

while (true)
{
    var message = Console.In.ReadLine();
    if (string.IsNullOrEmpty(message))
    {
        WriteLine("INFO", Encoding.UTF8.GetBytes("Lost connection to master, exiting."));
        break;
    }
    if (message == "STOP")
    {
        WriteLine("INFO", Encoding.UTF8.GetBytes("STOP received, exiting."));
        break;
    }
}

stop.Cancel();
await pushes;
return PROCESS_EXIT_NORMAL;
