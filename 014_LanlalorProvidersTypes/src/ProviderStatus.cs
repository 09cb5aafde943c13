namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Provider status DTO
    /// </summary>
    public class ProviderStatus
    {
        /// <summary>
        /// Is the user signed in
        /// </summary>
        public bool SignedIn { get; set; }
        /// <summary>
        /// Is the provider connected to the endpoint (can we perform an API call?)
        /// </summary>
        public bool Connected { get; set; }

        /// <summary>
        /// Compact form for logs, e.g. "SignedIn=True, Connected=False".
        /// </summary>
        public override string ToString()
        {
            return $"SignedIn={SignedIn}, Connected={Connected}";
        }
    }
}
