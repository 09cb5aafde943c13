/*
 * String key names for version and request method in contract metadata.
 */
namespace BriteNex.OpenApi.Common.Constants
{
	public static class ContractMetadataKeys
	{
		public const string Version = "version";
		public const string RequestMethod = "request-method";
	}
}
