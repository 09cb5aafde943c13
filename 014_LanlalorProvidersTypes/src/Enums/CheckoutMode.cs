/*
 * Check-out modes; Undefined is zero, so it is the default value.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public enum CheckoutMode
    {
        Undefined = 0,
        Off = 1,
        Auto = 2,
        Enabled = 3,
        DeferredCheckout = 4
    }
}
