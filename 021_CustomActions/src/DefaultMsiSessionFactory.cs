namespace CustomActions
{
    /// <summary>
    /// Default factory creating real MSI sessions around the installer handle.
    /// </summary>
    public class DefaultMsiSessionFactory : IMsiSessionFactory
    {
        /// <summary>
        /// Creates a new MSI session using the provided MSI handle.
        /// </summary>
        /// <param name="msiHandle">Msi session handle.</param>
        /// <returns>New <see cref="MsiSession"/> instance.</returns>
        public IMsiSession CreateSession(string msiHandle)
        {
            // Each call wraps the handle in a new session; sessions are not cached or reused.
            return new MsiSession(msiHandle);
        }
    }
}
