namespace PRIVERIO.Client.CommonServices.Models
{
    /// <summary>
    /// Member order fixes the underlying integer values, so reordering changes any stored or
    /// compared numbers.
    /// </summary>
    public enum BackgroundDriveMappingState
    {
        Processing,
        Executing,
        Completed,
        Queued,
        Failed,
        NextLetter,
        OutOfLetters,
        Cancelled
    }
}
