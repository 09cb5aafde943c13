/*
 * Tracks one drive by id, with its mount state starting at the enum default and a ManualResetEvent
 * that starts unsignalled.
 */
using PRIVERIO.Client.Common.Enums;
using System;
using System.Threading;

public class DriveTracker
{
    public Guid Id { get; set; }

    public MountState MountState { get; set; }

    public ManualResetEvent MountedEvent { get; set; }

    public DriveTracker(Guid id)
    {
        Id = id;
        MountState = default;
        MountedEvent = new ManualResetEvent(false);
    }
}
