using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Enums;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultNode
{
    ITenanciesTenancyIdIdentityVaultIdxTypeNode this[BriteNex.Client.Enums.IDxType IdxType] { get; }

    ITenanciesTenancyIdIdentityVaultClearNode Clear { get; }

    ITenanciesTenancyIdIdentityVaultIdxContactNode IdxContact { get; }

    ITenanciesTenancyIdIdentityVaultIdxDeviceNode IdxDevice { get; }

    ITenanciesTenancyIdIdentityVaultIdxGroupNode IdxGroup { get; }

    ITenanciesTenancyIdIdentityVaultIdxResourceNode IdxResource { get; }

    ITenanciesTenancyIdIdentityVaultIdxUserNode IdxUser { get; }
}
