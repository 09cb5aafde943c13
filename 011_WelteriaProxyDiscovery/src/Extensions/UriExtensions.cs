/*
 * Builds cache keys from a URI's scheme and authority only.
 */
namespace Welteria.ProxyDiscovery.Extensions;

internal static class UriExtensions
{
	public static string GetProxyKey(this Uri uri)
	{
		return uri.GetLeftPart(UriPartial.Authority);
	}
}
