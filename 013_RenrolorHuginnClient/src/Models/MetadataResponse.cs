/*
 * Holds the auth URL read from a tenancy's metadata JSON response.
 */
using System.Text.Json.Serialization;

namespace Renrolor.Huginn.Client.Models;

public record MetadataResponse
{
    [JsonPropertyName("authUrl")]
    public string AuthUrl { get; init; } = default!;
}
