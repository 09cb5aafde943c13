/*
 * Starts an external process with the given file name and argument string via Process.Start.
 */
using PRIVERIO.Client.WPF.Services.Interfaces;
using System.Diagnostics;

namespace PRIVERIO.Client.WPF.Services;

public class ProcessService : IProcessService
{
    public void Start(string fileName, string arguments)
    {
        Process.Start(fileName, arguments);
    }
}
