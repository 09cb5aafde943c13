/*
 * A ProviderException whose fixed message states that the Bifrost provider is not authenticated.
 */
namespace PRIVERIO.Client.CommonServices.Exceptions
{
    public class ProviderAuthenticationException : ProviderException
    {
        public ProviderAuthenticationException() : base("Bifrost provider is not authenticated") { }
    }
}
