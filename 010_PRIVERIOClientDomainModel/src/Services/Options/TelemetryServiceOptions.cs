/*
 * Options for TelemetryService, which reads the error threshold and retry timer interval.
 */
using System;

namespace PRIVERIO.Client.DomainModel.Services.Options;

public class TelemetryServiceOptions
{
    public int MaxErrorThreshold { get; set; }
    public TimeSpan RetryTimerTimeout { get; set; }
    public TimeSpan ProcessCancelledTimeout { get; set; }
}
