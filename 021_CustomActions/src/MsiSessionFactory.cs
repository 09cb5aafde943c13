namespace CustomActions
{
    /// <summary>
    /// Static factory to create instances of MSI sessions.
    /// This allows to use mock sessions in tests.
    /// </summary>
    public static class MsiSessionFactory
    {
        /// <summary>
        /// Process-wide default; every CreateSession call below goes through whichever factory is
        /// set here.
        /// </summary>
        private static IMsiSessionFactory _sessionFactory = new DefaultMsiSessionFactory();

        /// <summary>
        /// Allows to set a custom session factory, e.g. in tests.
        /// </summary>
        /// <param name="factory">Custom session factory.</param>
        public static void SetSessionFactory(IMsiSessionFactory factory)
        {
            // No null check: passing null makes every later CreateSession call throw
            // NullReferenceException.
            _sessionFactory = factory;
        }

        /// <summary>
        /// Creates a new MSI session with the given handle.
        /// </summary>
        /// <param name="msiHandle">Msi session handle.</param>
        /// <returns>New MSI session instance.</returns>
        public static IMsiSession CreateSession(string msiHandle)
        {
            return _sessionFactory.CreateSession(msiHandle);
        }
    }
}
