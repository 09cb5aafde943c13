namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Values rise with severity, so they can be compared numerically as thresholds.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Default - should never be used
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Trace - used to follow the code flow
        /// </summary>
        Trace = 1,

        /// <summary>
        /// Debug - used to dump data for troubleshooting
        /// </summary>
        Debug = 2,

        /// <summary>
        /// Info - used for normal day to day operation information
        /// </summary>
        Info = 3,

        /// <summary>
        /// Warning - used when there is something unexpected that service can handle
        /// </summary>
        Warning = 4,

        /// <summary>
        /// Error - used when there is something unexpected that service cannot handle
        /// </summary>
        Error = 5
    }
}
