using System.CodeDom.Compiler;
using Renrolor.Huginn.Client;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Tenancies;

namespace Renrolor.Huginn.Client.Tenancies;



/// <summary>
/// Request operations for provider.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdPriverioProviderNode : RequestNode, ITenanciesTenancyIdPriverioProviderNode
{
    private InternalHuginnClient internalClient;

    public ITenanciesTenancyIdPriverioProviderEventsNode Events => new TenanciesTenancyIdPriverioProviderEventsNode(this, internalClient);
}
