namespace Lanlalor.Providers.Types;

/// <summary>
/// Sign-in data passed to a provider; AuthInformation is kept as an unparsed string.
/// </summary>
public class AuthenticationData
{
    public string Username { get; set; }
    /// <summary>
    /// In practice this is a JSON blob but it might be an opaque string to us.
    /// </summary>
    public string AuthInformation { get; set; }
}
