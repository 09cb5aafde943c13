/*
 * Kinds of delta request: full, regular or smart init; Full is zero.
 */
namespace Lanlalor.Providers.Types
{
    public enum DeltaType
    {
        Full = 0,
        Regular = 1,
        SmartInit = 2
    }
}
