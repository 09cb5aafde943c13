/*
 * Required, init-only description of a change to one cloud resource, with three unsigned period
 * values.
 */
namespace PRIVERIO.Client.CommonServices.Models;

public class DriveChangedEvent
{
    public required string CloudResourceId { get; init; }
    public required uint NotificationPeriod { get; init; }
    public required uint ActiveDeltaPeriod { get; init; }
    public required uint FallbackDeltaPeriod { get; init; }
}
