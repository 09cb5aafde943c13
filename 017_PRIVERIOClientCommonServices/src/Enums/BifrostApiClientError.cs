/*
 * Two error kinds: TenancyId has implicit value 0 and ApplicationId has 1.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum BifrostApiClientError
    {
        TenancyId,
        ApplicationId,
    }
}
