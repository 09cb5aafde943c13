/*
 * Co-authoring state; Undefined is -1, and the default value zero matches no member.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum CoAuthStatus
    {
        Undefined = -1,
        Enabled = 1,
        Disabled = 2,
    }
}
