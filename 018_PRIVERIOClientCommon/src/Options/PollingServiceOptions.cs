/*
 * Holds the delay between polls; it is TimeSpan.Zero unless set.
 */
using  System;

namespace PRIVERIO.Client.Common.Options
{
    public class PollingServiceOptions
    {
        public TimeSpan PollingDelay { get; set; }
    }
}
