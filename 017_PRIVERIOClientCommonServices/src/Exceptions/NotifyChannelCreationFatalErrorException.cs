/*
 * Exception carrying only a caller-supplied message, with no inner exception or extra data.
 */
using System;

namespace PRIVERIO.Client.CommonServices.Exceptions
{
    public class NotifyChannelCreationFatalErrorException : Exception
    {
        public NotifyChannelCreationFatalErrorException(string message) : base(message) { }
    }
}
