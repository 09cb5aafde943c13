namespace WELTERIA.PRIVERIO.Authentication.Models
{
    /// <summary>
    /// Plain settable flags; nothing here keeps them consistent with one another.
    /// </summary>
    public class ApplicationRunState
    {
        /// <summary>
        /// Is the application running as an elevated process
        /// </summary>
        public bool IsElevated { get; set; }
        /// <summary>
        /// Determines if the current user is the logged in user. Always true if the application is not running elevated
        /// </summary>
        public bool IsRunningAsSameUser { get; set; }
        /// <summary>
        /// Determines if it is okay to interact (i.e. not running unattended)
        /// </summary>
        public bool IsRunningInteractively { get; set; }
        /// <summary>
        /// The name of the current user
        /// </summary>
        public string CurrentUsername { get; set; }
        /// <summary>
        /// The username that was logged on when the session first started
        /// </summary>
        public string LoggedInUsername { get; set; }
    }
}
