/*
 * Exposes a dictionary from each contract type to its ContractDefinition.
 */
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.OpenApi.Common.Helpers
{
	public interface IContractMetadataAccessor
	{
		Dictionary<Type, ContractDefinition> Metadata { get; }
	}
}
