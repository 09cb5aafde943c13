namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Snapshot data for periodic status updates
    /// </summary>
    public class PeriodData
    {
        /// <summary>
        /// Duration in seconds since last POST
        /// </summary>
        public uint DurationSeconds { get; set; }
    }
}
