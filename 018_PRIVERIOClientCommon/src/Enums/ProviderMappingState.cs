/*
 * Whether a provider is mapping; the zero default is Normal.
 */
namespace PRIVERIO.Client.Common.Enums;
public enum ProviderMappingState
{
  Normal,
  Mapping
}
