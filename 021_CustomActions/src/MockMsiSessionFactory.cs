namespace CustomActions
{
    /// <summary>
    /// A factory that always returns a given mock session. Used in tests.
    /// </summary>
    public class MockMsiSessionFactory : IMsiSessionFactory
    {

        /// <summary>
        /// The same instance is returned on every call, so anything logged or set on it stays
        /// visible across calls within one test.
        /// </summary>
        private readonly IMsiSession _mockSession;

        /// <summary>
        /// Initializes a new instance of the <see cref="MockMsiSessionFactory"/> class.
        /// </summary>
        /// <param name="mockSession">The mock <see cref="IMsiSession"/> instance to be returned by the factory.</param>
        public MockMsiSessionFactory(IMsiSession mockSession)
        {
            this._mockSession = mockSession;
        }
        /// <summary>
        /// Returns the mock session regardless of the provided MSI handle.
        /// </summary>
        /// <param name="msiHandle">The handle to the MSI session (ignored).</param>
        /// <returns>The mock <see cref="IMsiSession"/> instance.</returns>
        public IMsiSession CreateSession(string msiHandle)
        {
            // The handle is never read, so null or empty handles are accepted.
            return this._mockSession;
        }
    }
}
