/*
 * Defines four string key names, each prefixed "BriteNex.", visible only inside the assembly even
 * though the members are public.
 */
namespace BriteNex.Client.Constants;

internal static class RequestOptions
{
    public const string IsAnonymous = "BriteNex.IsAnonymous";
    public const string IsOfflineCapable = "BriteNex.IsOfflineCapable";
    public const string OfflineSigningKey = "BriteNex.OfflineSigningKey";
    public const string ConsumerSignature = "BriteNex.ConsumerSignature";
}
