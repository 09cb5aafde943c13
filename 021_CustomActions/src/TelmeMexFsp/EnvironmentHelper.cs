/*
 * Passes special-folder lookups to Environment.GetFolderPath behind IEnvironmentHelper.
 */
namespace CustomActions.TelmeMexFsp;

public class EnvironmentHelper : IEnvironmentHelper
{
    public string GetFolderPath(Environment.SpecialFolder folder)
    {
        return Environment.GetFolderPath(folder);
    }
}
