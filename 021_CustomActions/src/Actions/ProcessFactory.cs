namespace CustomActions.Actions;

/// <summary>
/// Builds a windowless process with both output streams redirected, so callers can follow its
/// output through the Begin...ReadLine calls. The process is not started.
/// </summary>
public class ProcessFactory : IProcessFactory
{
    public IProcess CreateProcess(string fileName, string arguments)
    {
        return new ProcessWrapper(fileName, arguments);
    }
}
