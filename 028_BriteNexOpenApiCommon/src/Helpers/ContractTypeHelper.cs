using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.Reflection;

namespace BriteNex.OpenApi.Common.Helpers
{
	/// <summary>
	/// Reflection helpers that find contract types nested in properties and pick which version each
	/// is expanded in.
	/// </summary>
	public static class ContractTypeHelper
	{
		/// <summary>
		/// Returns the inner contract type if the given type is or contains an IContract,
		/// e.g. for List&lt;SomeContract&gt; or SomeContract[] it returns SomeContract.
		/// Returns null if no contract type is found.
		/// </summary>
		public static Type? GetContractElementType(Type type)
		{
			// String is IEnumerable of char, so it must be turned away before the collection
			// branch below.
			if (type == typeof(string)) return null;
			// A type that is not enumerable counts only when it is itself a contract.
			if (!type.IsAssignableTo(typeof(System.Collections.IEnumerable))) return typeof(IContract).IsAssignableFrom(type) ? type : null;

			// Arrays give their element type; other enumerables use their first generic argument,
			// so a non-generic collection yields null.
			Type? elementType = type.IsArray
				? type.GetElementType()
				: type.GetGenericArguments().FirstOrDefault();

			// The element must itself be a contract; List of int, for example, returns null.
			return elementType != null && typeof(IContract).IsAssignableFrom(elementType)
				? elementType
				: null;
		}

		/// <summary>
		/// True for a contract or a single-level array or generic collection of contracts.
		/// </summary>
		public static bool IsContractType(Type type)
			=> GetContractElementType(type) != null;

		/// <summary>
		/// Resolves the expansion version for a navigation property given the current endpoint version.
		/// </summary>
		public static string ResolveExpansionVersion(PropertyInfo prop, string currentVersion)
			=> prop.GetCustomAttributes<ExpandVersionAttribute>()
				.FirstOrDefault(a => string.Equals(a.ObjectVersion, currentVersion, StringComparison.OrdinalIgnoreCase))
				?.ExpandVersion
			?? currentVersion;

		/// <summary>
		/// Builds the version map for all nested contract types in a response contract,
		/// based on [ExpandVersion] attributes resolved from the endpoint version.
		/// </summary>
		public static Dictionary<Type, string> ResolveTypeVersions(Type responseContractType, string endpointVersion)
		{
			// One version per contract type; the properties are read only one level deep.
			Dictionary<Type, string> map = [];

			foreach (PropertyInfo prop in responseContractType.GetProperties())
			{
				Type? contractType = GetContractElementType(prop.PropertyType);
				if (contractType == null) continue;

				// When two properties share a contract type, the later property's version
				// overwrites the earlier one.
				map[contractType] = ResolveExpansionVersion(prop, endpointVersion);
			}

			return map;
		}
	}
}
