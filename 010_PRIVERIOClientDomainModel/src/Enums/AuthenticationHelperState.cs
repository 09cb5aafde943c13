namespace PRIVERIO.Client.DomainModel.Enums
{
  /// <exclude />
  internal enum AuthenticationHelperState
    {
        /// <summary>
        /// Idle, waiting for Authentication call.
        /// </summary>
        Idle,
        /// <summary>
        /// Waiting for refresh token to expire.
        /// </summary>
        AuthenticationExpiryWait,
        /// <summary>
        /// Authenticating
        /// </summary>
        Authenticating,
        /// <summary>
        /// Authenticating failed, and this should be retried after some time.
        /// </summary>
        AuthenticationFailedRetryWait,
    }
}
