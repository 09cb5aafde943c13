using System;

namespace PRIVERIO.Client.CommonServices.Exceptions
{
    /*
     * Obviously used when parsing json to an object
     */
    public class NotifyMessageParseException : Exception
    {
        /// <summary>
        /// The message text reports which part of the notification JSON was missing.
        /// </summary>
        public NotifyMessageParseException(string message) : base(message) { }
    }
}
