/*
 * Constructors for the five nodes of the tenancies, tenancy id, priverio, provider and events
 * chain: each hands its parent and segment name to the base constructor and keeps the
 * InternalHuginnClient it is given.
 */
using Renrolor.Huginn.Client.Models;

namespace Renrolor.Huginn.Client.Tenancies;

// Constructors of the partial node classes: each node names its path segment, and
// the tenancy node puts its id in place of its name.

public partial class TenanciesNode
{
    /// <summary>
    /// The root node's parent may be null, since the path starts here.
    /// </summary>
    public TenanciesNode(RequestNode? parent, InternalHuginnClient internalClient) : base(parent, "Tenancies")
    {
        // Keeping the client on each node lets a request built at any depth be sent from that
        // node.
        this.internalClient = internalClient;
    }
}

public partial class TenanciesTenancyIdNode
{
    /// <summary>
    /// Only this node takes a value besides its name, the tenancy Guid.
    /// </summary>
    public TenanciesTenancyIdNode(RequestNode parent, Guid tenancyId, InternalHuginnClient internalClient) : base(parent, "TenancyId", tenancyId)
    {
        this.internalClient = internalClient;
    }
}

public partial class TenanciesTenancyIdPriverioNode
{
    public TenanciesTenancyIdPriverioNode(RequestNode parent, InternalHuginnClient internalClient) : base(parent, "Priverio")
    {
        this.internalClient = internalClient;
    }
}

public partial class TenanciesTenancyIdPriverioProviderNode
{
    public TenanciesTenancyIdPriverioProviderNode(RequestNode parent, InternalHuginnClient internalClient) : base(parent, "Provider")
    {
        this.internalClient = internalClient;
    }
}

public partial class TenanciesTenancyIdPriverioProviderEventsNode
{
    public TenanciesTenancyIdPriverioProviderEventsNode(RequestNode parent, InternalHuginnClient internalClient) : base(parent, "Events")
    {
        this.internalClient = internalClient;
    }
}
