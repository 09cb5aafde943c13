using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

using System;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserNode
{
    ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdNode this[Guid CloudVaultId] { get; }

    ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNode this[string IdxUserId] { get; }

    ITenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNode ValidateNtlm { get; }

    ITenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNode ValidatePassword { get; }

    ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder
{
    ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Select(string select);

    ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Expand(string expand);

    ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Filter(string filter);

    ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder OrderBy(string orderBy);

    ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Top(int top);

    ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Skip(int skip);

    ITenanciesTenancyIdIdentityVaultIdxUserNodeRequestBinder Count(bool count);

    ITenanciesTenancyIdIdentityVaultIdxUserNodeGetRequestSender Get();
}
