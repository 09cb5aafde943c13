/*
 * Wraps one drive mapping request for the background mapping queue with its retry bookkeeping: due
 * time, attempt count, letter cycle, message state and last callback result. The drive letter to
 * mount is kept in three places at once, the field, the Drive model and the matching entry in
 * MapRequest. The DriveLetterToMount setter keeps all three in step.
 */
using PRIVERIO.Client.Common.Enums;
using System;
using System.Linq;

namespace PRIVERIO.Client.CommonServices.Models;

public class BackgroundMappingEnvelope
{
    public Guid Id { get; set; }
    public Guid DependsOn { get; set; }          // optional causal link, can be Guid.Empty

    public DateTime NextAttempt { get; internal set; } = DateTime.UtcNow; // UTC due time for next attempt
    public int Attempts { get; set; } = 0;

    public Lanlalor.Priverio.Ui.MapDrivesRequest MapRequest { get; set; }
    private char? _driveLetter;
    public char? DriveLetterToMount
    {
        get { return _driveLetter; }
        set 
        { 
            HandleDriveLetterChange(value);
        }
    }

    /// <summary>
    /// Pushes the new letter into Drive and into the MapRequest entry whose DriveId equals this
    /// envelope's Id; if no entry matches, only the field and Drive change. A null letter becomes
    /// an empty string, since ToString on an empty char? returns "".
    /// </summary>
    private void HandleDriveLetterChange(char? value)
    {
        _driveLetter = value;

        if (this.Drive != null) 
        {
            this.Drive.DriveLetter = value.ToString();
        }

        if (MapRequest
                ?.Drives
                ?.FirstOrDefault(x => x.DriveId == Id.ToString()) 
           is Lanlalor.Priverio.Ui.MapDrivesRequest.Types.DriveMapping request) 
        {
            request.DriveLetter = value.ToString();
        }
    }

    public Drive Drive { get; set; }

    public global::BackgroundDriveMappingPolicy Policy { get; }

    public int LetterCycle { get; set; } = 0;

    public BackgroundDriveMappingState MessageState { get; set; } = BackgroundDriveMappingState.Queued;

    public BackgroundMappingEnvelope(Guid id, Drive driveMapping, Lanlalor.Priverio.Ui.MapDrivesRequest mapRequest, global::BackgroundDriveMappingPolicy policy, Guid dependsOn = default)
    {
        Id = id;
        Drive = driveMapping;
        MapRequest = mapRequest;
        Policy = policy;
        // Drive and MapRequest are assigned above because this setter writes into both. The first
        // letter is taken from DriveLetters for MultipleDriveLetters groups and from the
        // DriveLetter string otherwise, so an empty source throws here.
        DriveLetterToMount = policy.MappingGroupType == global::MappingGroupType.MultipleDriveLetters 
                           ? driveMapping.DriveLetters[0] 
                           : driveMapping.DriveLetter[0];
        DependsOn = dependsOn;
    }

    public bool? LastCallbackSuccess { get; set; } = null;
}
