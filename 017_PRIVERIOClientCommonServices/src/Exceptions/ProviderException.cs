/*
 * Base provider exception; catching it also catches the authentication and not-found subclasses.
 */
using System;

namespace PRIVERIO.Client.CommonServices.Exceptions
{
    public class ProviderException : Exception
    {
        public ProviderException(string message) : base(message) { }
    }
}
