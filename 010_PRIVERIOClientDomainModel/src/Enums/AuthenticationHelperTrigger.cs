namespace PRIVERIO.Client.DomainModel.Enums
{
  /// <exclude />
  internal enum AuthenticationHelperTrigger
  {
    /// <summary>
    /// Authentication was successful.
    /// </summary>
    Authenticated,
    /// <summary>
    /// Authentication token is expired.
    /// </summary>
    AuthenticationExpired, 
    /// <summary>
    /// Authentication failed in authentication.
    /// </summary>
    AuthenticationErrorReported,
    /// <summary>
    /// Authentication failed, without attempting authentication (repeated call to Authenticated).
    /// </summary>
    AuthenticationFailed,
    /// <summary>
    /// Request to start authentication.
    /// </summary>
    Authenticate,
    /// <summary>
    /// Stop the authentication
    /// </summary>
    Stop,
  }
}
