/*
 * Writes the process's line protocol to the console. Each standard output line is a keyword, a
 * space and an uppercase hex payload, so a single message always fits on one line. Error messages
 * go to standard error as plain text. Every writer also passes its type and message to
 * WriteToIpcToLog.
 */
using System.Text;

namespace PRIVERIO.Client.NotificationProcess.Handlers;

using Constants = PRIVERIO.Client.NotificationProcess.Constants.Constants;

internal static class IPCHandler
{
    public static void WriteToIpcToLog(string type, string message)
    {
    }
    
    public static void WriteToStandardError(string message)
    {
        WriteToIpcToLog("Error", message);

        Console.Error.WriteLine(message);
    }

    public static void WriteToStandardOutputNotification(byte[] message)
    {
        WriteToIpcToLog("Notify", Convert.ToHexString(message));

        // Payload bytes are hex-encoded as they are, with no text decoding.
        Console.Out.WriteLine($"{Constants.Keywords.NOTIFICATION} {Convert.ToHexString(message)}");
    }

    public static void WriteToStandardOutputInfo(string message)
    {
        WriteToIpcToLog("Info", message);   

        // The text is UTF-8 encoded and then hex-encoded, so "Hi" is sent as "INFO 4869", and
        // spaces or newlines in it do not break the line.
        Console.Out.WriteLine($"{Constants.Keywords.INFO} {Convert.ToHexString(Encoding.UTF8.GetBytes(message))}");
    }

    public static void WriteToStandardOutputStartup(string message)
    {
        WriteToIpcToLog("Startup", message);

        Console.Out.WriteLine($"{Constants.Keywords.STARTUP} {Convert.ToHexString(Encoding.UTF8.GetBytes(message))}");
    }
}
