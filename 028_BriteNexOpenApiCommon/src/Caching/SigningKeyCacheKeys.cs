/*
 * Holds a twelve-hour expiration constant for cached signing keys.
 */
namespace BriteNex.OpenApi.Common.Caching
{
	public static class SigningKeyCacheKeys
	{
		public const int ExpirationHours = 12;
	}
}
