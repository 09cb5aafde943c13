/*
 * Describes one contract property: its type, flags, optional permissions and alias, and expansion
 * version.
 */
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Constants;
using BriteNex.OpenApi.Common.Extensions;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.OpenApi.Common.Helpers
{
	public record PropertyDefinition(
		Type Type
		, bool IsRequired
		, bool IsNullable
		, bool IsReadonly
		, bool IsComplexType
		, bool IsDynamicModel
		, bool IsDynamicModelDiscriminator
		, string? WritePermission = null
		, string? ReadPermission = null
		, string? Alias = null
	)
	{
		/// <summary>
		/// Defaults to "1"; unlike the positional members it stays settable, and it counts in
		/// record equality.
		/// </summary>
		public string ExpandToVersion { get; set; } = Versions.Default;
	}
}
