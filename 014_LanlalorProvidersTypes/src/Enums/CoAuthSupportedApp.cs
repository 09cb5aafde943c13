/*
 * Applications recognised for co-authoring; Undefined is the zero default value.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public enum CoAuthSupportedApp
    {
        Undefined = 0,
        Word = 1,
        PowerPoint = 2,
        Excel = 3
    }
}
