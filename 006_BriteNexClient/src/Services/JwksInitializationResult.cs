namespace BriteNex.Client.Services;

/// <summary>
/// Result of initializing the JSON Web Key Set.
/// </summary>
/// <param name="Success">Whether the key set was retrieved successfully.</param>
internal record JwksInitializationResult(bool Success);
