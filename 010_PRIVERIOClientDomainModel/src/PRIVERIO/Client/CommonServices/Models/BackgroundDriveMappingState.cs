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
        Cancelled,
        /// <summary>
        /// Set by nothing here; the processing loop skips an envelope in this state.
        /// </summary>
        None
    }
}
