/*
 * Links the supplier-by-id step under tenancies/{tenancyId}/inshop/suppliers to its requests; the
 * suppliers node's Guid indexer creates it with itself as parent, and Request() gives a binder the
 * client and the path from GetPath.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Path node for tenancies/{tenancyId}/inshop/suppliers/{supplierId}.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSuppliersSupplierIdNode 
    : RequestNode, ITenanciesTenancyIdInshopSuppliersSupplierIdNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdInshopSuppliersSupplierIdNode(RequestNode? parent, Guid supplierId, InternalBifrostClient internalClient) : base(parent, "supplier-id", supplierId)
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Create the binder that will generate the request.
    /// </summary>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersSupplierIdNodeRequestBinder Request()
    {
        // A fresh binder per call keeps query options from carrying over between requests.
        return new TenanciesTenancyIdInshopSuppliersSupplierIdNodeRequestBinder(_internalClient, this.GetPath());
    }
}
