/*
 * Wraps the process operations a launcher needs: start, wait, exit code, process id, and
 * asynchronous line-by-line stdout and stderr events.
 */
using System.Diagnostics;

namespace CustomActions.Actions
{
    public interface IProcess
    {
        int ExitCode { get; }
        void Start();
        void WaitForExit();
        int Id { get; }
        event DataReceivedEventHandler OutputDataReceived;
        event DataReceivedEventHandler ErrorDataReceived;
        void BeginOutputReadLine();
        void BeginErrorReadLine();
    }
}
