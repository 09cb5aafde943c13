using BriteNex.OpenApi.Common.Constants;

namespace BriteNex.OpenApi.Common.Extensions
{
	/// <summary>
	/// Builds and checks version prefixes on request paths.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// Beta goes in as is, other versions get a "v" prefix; "/items" with "2" gives
		/// "/v2/items".
		/// </summary>
		public static string ToVersionedPath(this string path, string version)
		{
			return version == Versions.Beta ? $"/{Versions.Beta}{path}" : $"/v{version}{path}";
		}

		public static bool IsWithoutVersion(this string path)
		{
			// A path starting with "/v" followed by a digit counts as versioned; a path such as "/values" does not.
			return !(path.StartsWith($"/v") && path.Length > 2 && char.IsDigit(path[2])) && !path.StartsWith($"/{Versions.Beta}");
		}
	}
}
