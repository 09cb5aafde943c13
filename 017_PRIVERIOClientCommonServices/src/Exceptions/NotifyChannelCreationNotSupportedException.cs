/*
 * Exception that takes no arguments and always has the fixed message 'Not supported'.
 */
using System;

namespace PRIVERIO.Client.CommonServices.Exceptions
{
    public class NotifyChannelCreationNotSupportedException : Exception
    {
        public NotifyChannelCreationNotSupportedException() : base("Not supported") { }
    }
}
