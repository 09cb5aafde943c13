using System.CodeDom.Compiler;
using Renrolor.Huginn.Client;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Tenancies;

namespace Renrolor.Huginn.Client.Tenancies;



/// <summary>
/// Request administrative tenancies at a global level.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesNode : RequestNode, ITenanciesNode
{
    private InternalHuginnClient internalClient;

    public ITenanciesTenancyIdNode this[Guid TenancyId] => new TenanciesTenancyIdNode(this, TenancyId, internalClient);
}
