/*
 * Holds a proxy URL, local and listed bypass rules and optional credentials, deserialized from
 * JSON settings.
 */
namespace Welteria.ProxyDiscovery;

public struct ProxyInternalSettings
{
	public string ProxyUrl { get; set; }
	public bool BypassLocal { get; set; }
	public string[] BypassList { get; set; }
	public ProxyInternalCredentials? Credentials { get; set; }

	public struct ProxyInternalCredentials
	{
		public string UserName { get; set; }
		public string Password { get; set; }
	}
}
