namespace PRIVERIO.Client.Notification.Options
{
    /// <summary>
    /// Configuration options for the WnsNotifyClientWrapper class.
    /// Controls privilege elevation and process context behavior for Windows Notification Service operations.
    /// </summary>
    public class WnsNotifyClientWrapperOptions
    {
        /// <summary>
        /// Gets or sets a value indicating whether the wns notification channel run state
        /// is set to be elevated (elevated is usually true).
        /// </summary>
        public bool IsRunStateElevated { get; set; }
    }
}
