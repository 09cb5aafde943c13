/*
 * Combinable app flags; for example, Word | Excel is 1 | 4, which is 5.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    [Flags]
    public enum CoAuthAppType
    {
        None = 0,
        Word = 1 << 0,
        PowerPoint = 1 << 1,
        Excel = 1 << 2,
    }
}
