/*
 * Holds the registry poll interval; it is TimeSpan.Zero unless set.
 */
using  System;

namespace PRIVERIO.Client.Common.Options
{
    public class RegistryWatchServiceOptions
    {
        public TimeSpan PollIntervalTimespan { get; set; }
    }
}
