/*
 * Identifies the hosting tool; its member name goes into each log file name LogSinkFile creates.
 */
namespace Priverio.Common.Logging.Enums
{
    public enum ToolContext
    {
        Undefined        = -1,
        UI               = 0,
        DBMigration      = 1,
        ExcelAddIn       = 2,
        OutlookAddIn     = 3,
        PowerPointAddIn  = 4,
        WordAddIn        = 5,
        Headless         = 6
    }
}
