/*
 * Default strings; the paths hold %variables% that ApplicationPaths expands with
 * Environment.ExpandEnvironmentVariables before use.
 */
namespace Priverio.Common.Config;

public class Constants
{
    public const string DefaultBasePath = @"%localappdata%\TelmeMex\Cloud Drive Mapper";
    public const string DefaultApiBaseUrl = "https://gateway.example";
    public const string SharedLogPath = @"%programdata%\TelmeMex\Cloud Drive Mapper\Logs";
}
