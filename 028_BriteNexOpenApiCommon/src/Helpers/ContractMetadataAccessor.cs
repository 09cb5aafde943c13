/*
 * Builds, for every concrete class or struct implementing IContract in the given assemblies, a
 * table of API versions, each mapping property names case-insensitively to a PropertyDefinition
 * read from that property's attributes. BuildContractDefinition first collects the version labels,
 * then BuildVersionDefinition keeps the properties valid for each label and
 * CreatePropertyDefinition turns their attributes into flags, permissions and an alias. Metadata
 * stays empty until BuildMetadata runs, and each call replaces it completely.
 */
using System.Reflection;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.OpenApi.Common.Helpers;

public class ContractMetadataAccessor : IContractMetadataAccessor {
	public const string PolymorphicDiscriminatorPropertyName = "$type";
	/// <summary>
	/// One instance is shared by every version of every type that gets the "$type" entry: a
	/// string-typed property with all flags false and no permissions or alias.
	/// </summary>
	private static readonly PropertyDefinition polymorphicDiscriminatorPropertyDefinition = new(typeof(string), false, false, false, false, false, false, null, null, null);
	public Dictionary<Type, ContractDefinition> Metadata { get; private set; } = new();

	/// <summary>
	/// ToDictionary throws if a type appears twice, for example when the same assembly is passed
	/// twice.
	/// </summary>
	public void BuildMetadata(params Assembly[] assemblies) {
		Metadata = assemblies
		           .SelectMany(a => a.GetTypes())
		           .Where(t => typeof(IContract).IsAssignableFrom(t) && t is { IsInterface: false, IsAbstract: false})
		           .ToDictionary(type => type, BuildContractDefinition);
	}

	private static ContractDefinition BuildContractDefinition(Type type) {
		var properties = type.GetProperties();
		var versions   = IdentifyVersions(properties);

		// A contract counts as a dynamic model when it implements any closed form of
		// IDynamicModel<>.
		var result = new ContractDefinition(type, type.GetInterfaces().Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IDynamicModel<>)));

		foreach (var version in versions) {
			result.Versions[version] = BuildVersionDefinition(version, properties);
			// Every version of a type with a non-null BaseType, which includes any class deriving
			// only from object, gets the discriminator entry.
			if (type.BaseType is not null) {
				result.Versions[version].Properties.Add(PolymorphicDiscriminatorPropertyName, polymorphicDiscriminatorPropertyDefinition);
			}
		}

		return result;
	}

	private static HashSet<string> IdentifyVersions(PropertyInfo[] properties) {
		// "1" is always present, so every built definition has a version "1". Labels compare
		// case-insensitively, so "V2" and "v2" merge. Example: properties tagged "2" and "3" give
		// {"1","2","3"}.
		HashSet<string> versions = new(StringComparer.OrdinalIgnoreCase) { "1" };
		foreach (var prop in properties) {
			foreach (var versionAttr in prop.GetCustomAttributes<VersionAttribute>()) {
				versions.Add(versionAttr.Version);
			}
		}

		return versions;
	}

	private static ContractVersionDefinition BuildVersionDefinition(string version, PropertyInfo[] properties) {
		var definition = new ContractVersionDefinition(version);

		foreach (var prop in properties) {
			if (!IsPropertySupported(prop, version))
				continue;

			definition.Properties.Add(prop.Name, CreatePropertyDefinition(prop, version));
		}

		return definition;
	}

	private static bool IsPropertySupported(PropertyInfo prop, string version) {
		var versionAttributes = prop.GetCustomAttributes<VersionAttribute>().ToArray();
		// An untagged property appears in every version. A tagged one appears only in the versions
		// it names, so a property tagged only "2" is absent from "1".
		return !versionAttributes.Any() || versionAttributes.Any(a => string.Equals(a.Version, version, StringComparison.OrdinalIgnoreCase));
	}

	private static PropertyDefinition CreatePropertyDefinition(PropertyInfo prop, string version) {
		var requiredInVersions = prop.GetCustomAttribute<RequiredInVersionsAttribute>()?.Versions;
		// A property may carry several permissions of one kind; all are kept, comma-joined.
		var writePermissions   = prop.GetCustomAttributes<WritePermissionAttribute>().Select(a => a.Permission).ToArray();
		var readPermissions    = prop.GetCustomAttributes<ReadPermissionAttribute>().Select(a => a.Permission).ToArray();
		var alias              = prop.GetCustomAttribute<AliasAttribute>();

		// Required when a RequiredInVersions attribute exists and either lists this version or
		// lists none. Example: Versions ["2"] makes the property required in "2" but not in "1",
		// and an empty list makes it required in all versions.
		PropertyDefinition definition = new(prop.PropertyType,
		                                    (requiredInVersions is not null
		                                     && requiredInVersions.Contains(version))
		                                    || requiredInVersions is not null && !requiredInVersions.Any(),
		                                    prop.GetCustomAttribute<NullableAttribute>() is not null,
		                                    prop.GetCustomAttribute<ReadonlyAttribute>() is not null,
		                                    ContractTypeHelper.IsContractType(prop.PropertyType),
		                                    prop.PropertyType.GetInterfaces().Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IDynamicModel<>)),
		                                    prop.GetCustomAttribute<DynamicModelDiscriminatorAttribute>() is not null,
		                                    writePermissions.Length > 0 ? string.Join(",", writePermissions) : null,
		                                    readPermissions.Length > 0 ? string.Join(",", readPermissions) : null,
		                                    alias?.Alias
		);

		// Only contract-typed properties get an expansion version.
		if (definition.IsComplexType) {
			definition.ExpandToVersion = ContractTypeHelper.ResolveExpansionVersion(prop, version);
		}

		return definition;
	}
}

public record ContractDefinition(Type ContractType, bool IsDynamicModel) {
	public Dictionary<string, ContractVersionDefinition> Versions { get; init; } = new(StringComparer.OrdinalIgnoreCase);
}

public record ContractVersionDefinition(string Version) {
	public Dictionary<string, PropertyDefinition> Properties { get; init; } = new(StringComparer.OrdinalIgnoreCase);
}
