/*
 * Holds the System.Text.Json settings for the library: a replaceable camelCase Options instance
 * and a fixed PascalCase instance. Every Serialize, Deserialize and Parse wrapper routes through
 * one of them. SetClientOptions adds a per-property filter for IContract types. At write time the
 * filter combines the contract's version table from ContractMetadataAccessor with the contract's
 * ChangedProperties, so only changed properties valid for the contract's version are emitted.
 */
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using BriteNex.OpenApi.Common.Helpers;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.OpenApi.Common.Serialization;

public static class BifrostJsonSerializer {
	/// <summary>
	/// Static and mutable, and shared by all callers. SetOptions swaps it for every later call.
	/// </summary>
	public static JsonSerializerOptions Options { get; private set; } = CreateOptions();
	private static JsonSerializerOptions PascalCaseOptions { get; } = CreatePascalCaseOptions();

	public static string Serialize<T>(T value)
		=> JsonSerializer.Serialize(value, Options);

	public static string SerializePascalCase<T>(T value)
		=> JsonSerializer.Serialize(value, PascalCaseOptions);


	public static string Serialize(object value, Type type)
		=> JsonSerializer.Serialize(value, type, Options);

	public static T Deserialize<T>(string json) {
		// Null or empty input becomes "{}", so an object type yields a default instance instead of
		// failing. A non-object T still throws on "{}".
		if (string.IsNullOrEmpty(json)) json = "{}";
		return JsonSerializer.Deserialize<T>(json, Options)!;
	}

	public static ValueTask<T?> Deserialize<T>(Stream jsonStream,
	                                           CancellationToken cancellationToken)
		=> JsonSerializer.DeserializeAsync<T>(jsonStream,  Options, cancellationToken)!;

	public static async Task<T?> Deserialize<T>(HttpContent json,
	                                            CancellationToken cancellationToken = default)
		=> await json.ReadFromJsonAsync<T>(Options, cancellationToken);

	public static object? Deserialize(this JsonNode node, Type returnType)
		=> node.Deserialize(returnType, Options);

	public static T Deserialize<T>(this JsonElement json)
		=> JsonSerializer.Deserialize<T>(json, Options);

	public static T Deserialize<T>(this JsonObject json)
		=> JsonSerializer.Deserialize<T>(json, Options) !;

	public static T Deserialize<T>(this JsonNode json)
		=> JsonSerializer.Deserialize<T>(json, Options) !;

	public static JsonNode Parse(string json) {
		if (string.IsNullOrEmpty(json)) json = "{}";
		
		// Only case-insensitivity is carried over from Options to the parsed nodes.
		return JsonNode.Parse(json, new JsonNodeOptions { PropertyNameCaseInsensitive = Options.PropertyNameCaseInsensitive})!;
	}

	public static async Task<JsonNode> ParseAsync(Stream utf8Json, CancellationToken cancellationToken)
		=> (await JsonNode.ParseAsync(utf8Json, new JsonNodeOptions { PropertyNameCaseInsensitive = Options.PropertyNameCaseInsensitive}, default, cancellationToken: cancellationToken))!;


	/// <summary>
	/// Replaces any existing TypeInfoResolver. This must run before the options are first used,
	/// because System.Text.Json makes options read-only after use and later setters throw.
	/// </summary>
	public static JsonSerializerOptions SetClientOptions(this JsonSerializerOptions options, ContractMetadataAccessor contractMetadataAccessor) {
		options.TypeInfoResolver    = new DefaultJsonTypeInfoResolver {
			Modifiers = { ProcessProperties(contractMetadataAccessor) }
		};
		
		return options;
	}

	/// <summary>
	/// Mutates the caller's instance in place, including clearing its converters, and then makes it
	/// the shared Options.
	/// </summary>
	public static void SetOptions(JsonSerializerOptions existing) {
		ApplyBifrostSerializerSettings(existing);
		Options = existing;
	}

	public static JsonSerializerOptions CreateOptions() {
		var options = new JsonSerializerOptions();
		ApplyBifrostSerializerSettings(options);
		return options;
	}

	private static void ApplyBifrostSerializerSettings(JsonSerializerOptions options) {
		options.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
		options.PropertyNameCaseInsensitive = true;
		options.DictionaryKeyPolicy = JsonNamingPolicy.CamelCase;

		options.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;

		options.Encoder = JavaScriptEncoder.Default;
		options.NumberHandling = JsonNumberHandling.AllowReadingFromString;

		options.WriteIndented = false;
		// Zero tells System.Text.Json to use its default depth limit of 64.
		options.MaxDepth = 0;
		options.IncludeFields = false;
		options.IgnoreReadOnlyProperties = false;
		options.IgnoreReadOnlyFields = false;
		options.AllowTrailingCommas = false;
		options.ReadCommentHandling = JsonCommentHandling.Disallow;
		options.UnknownTypeHandling = JsonUnknownTypeHandling.JsonElement;
		options.ReferenceHandler = null;

		options.DefaultBufferSize = 16 * 1024;

		// Clearing first keeps the enum converter from being added twice when settings are applied
		// to an existing instance, but it also drops any converters the caller had registered.
		options.Converters.Clear();
		options.Converters.Add(new JsonStringEnumConverter());
	}

	private static JsonSerializerOptions CreatePascalCaseOptions() {
		return new JsonSerializerOptions {
			PropertyNamingPolicy = null,
			PropertyNameCaseInsensitive = true,
			DictionaryKeyPolicy = null,
			DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
		};
	}

	private static Action<JsonTypeInfo> ProcessProperties(ContractMetadataAccessor accessor) {
		return typeInfo => {
			// Types that are not contracts keep the default behavior of writing every property.
			if (!typeInfo.Type.IsAssignableTo(typeof(IContract))) {
				return;
			}

			foreach (var prop in typeInfo.Properties) {
				// Runs for each property of each object on every write, closing over this type's
				// metadata lookup.
				prop.ShouldSerialize = (body, _) => {
					if (body is not IContract contract) {
						throw new InvalidOperationException("Request body is not a contract");
					}

					// With no metadata for the type, for example before BuildMetadata, only the
					// changed-property check applies.
					if (!accessor.Metadata.TryGetValue(typeInfo.Type, out var definition)) {
						return contract.ChangedProperties.Contains(prop.Name);
					}

					if (!contract.ContractMetadata.TryGetValue("version", out var contractVersion)) {
						// A contract must carry a "version" entry in ContractMetadata before it is
						// serialized, or serialization throws.
						throw new InvalidOperationException("Contract version is not set in contract metadata");
					}

					// An unknown version falls back to version "1".
					var contractDef = definition.Versions.GetValueOrDefault(contractVersion) ?? definition.Versions.GetValueOrDefault("1");
					if (contractDef is null) {
						return contract.ChangedProperties.Contains(prop.Name);
					}

					// prop.Name is the serialized camelCase name, which still matches because the
					// Properties keys compare case-insensitively. Example: a changed "email"
					// tagged only "2" is written for version "2" but left out for version "1".
					return contractDef.Properties.ContainsKey(prop.Name) && contract.ChangedProperties.Contains(prop.Name);
				};
			}
		};
	}
}
