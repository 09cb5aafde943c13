/*
 * Product flags; the only member is 0x1, so zero has no name.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public enum Products
    {
        PRIVERIO = 0x1
    };
}
