/*
 * Version strings: "1" becomes a /v1 prefix and "beta" becomes /beta in ToVersionedPath.
 */
namespace BriteNex.OpenApi.Common.Constants
{
	public static class Versions
	{
		public const string Default = "1";
		public const string Beta = "beta";
	}
}
