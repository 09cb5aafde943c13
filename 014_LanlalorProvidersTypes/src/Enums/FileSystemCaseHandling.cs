/*
 * How letter case in file names is treated; CaseInsensitive is the zero default.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public enum FileSystemCaseHandling
    {
        CaseInsensitive = 0,
        CaseSensitive = 1,
        KeepCase = 2,
        OperatingSystemDefined = 3
    }
}
