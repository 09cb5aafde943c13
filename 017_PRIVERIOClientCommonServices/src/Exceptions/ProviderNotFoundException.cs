/*
 * Provider exception whose message embeds the missing application id, formatted as a Guid string.
 */
using System;

namespace PRIVERIO.Client.CommonServices.Exceptions
{
    public class ProviderNotFoundException : ProviderException
    {
        public ProviderNotFoundException(Guid applicationId) : base($"Provider not found: {applicationId}") { }
    }
}
