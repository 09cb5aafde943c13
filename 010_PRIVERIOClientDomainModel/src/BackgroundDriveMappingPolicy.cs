/*
 * Holds the retry settings for background drive mapping of one application: how many attempts, the
 * delay between retries, whether mappings run one after another, and the mapping group type.
 */
using System;

public class BackgroundDriveMappingPolicy
{
    public int MaxAttempts { get; set; }

    public TimeSpan DelayOnRetry { get; set; }

    public bool RunInSequence { get; set; }

    public Guid ApplicationId { get; set; }

    public MappingGroupType MappingGroupType { get; set; }

    public BackgroundDriveMappingPolicy(Guid applicationId, MappingGroupType mappingGroupType, TimeSpan delayOnRetry = default, bool runInSequence = false, int maxAttempts = 1)
    {
        MaxAttempts = maxAttempts;
        // A default (zero) delay becomes three seconds, so passing TimeSpan.Zero on purpose also
        // gives a three-second delay.
        DelayOnRetry = delayOnRetry != default(TimeSpan) ? delayOnRetry : TimeSpan.FromSeconds(3L);
        RunInSequence = runInSequence;
        ApplicationId = applicationId;
        MappingGroupType = mappingGroupType;
    }
}
