using System;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Path node for tenancies/{tenancyId}/inshop/suppliers.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSuppliersNode 
    : RequestNode, ITenanciesTenancyIdInshopSuppliersNode
{
    /// <summary>
    /// Only read here, both in the indexer and in Request.
    /// </summary>
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdInshopSuppliersNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "suppliers")
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Path node for tenancies/{tenancyId}/inshop/suppliers/{supplierId}.
    /// </summary>
    public ITenanciesTenancyIdInshopSuppliersSupplierIdNode this[Guid SupplierId] => new TenanciesTenancyIdInshopSuppliersSupplierIdNode(this, SupplierId, _internalClient);
    /// <summary>
    /// Create the binder that will generate the request.
    /// </summary>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Request()
    {
        // Each call returns a new binder carrying the full path of this node.
        return new TenanciesTenancyIdInshopSuppliersNodeRequestBinder(_internalClient, this.GetPath());
    }
}
