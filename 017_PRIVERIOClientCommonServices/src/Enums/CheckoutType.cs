/*
 * Checkout mode; Undefined is -1, and the default value zero matches no member.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum CheckoutType
    {
        Undefined = -1,
        Auto = 1,
        Off = 2,
    }
}
