/*
 * Links the product-category-by-id step of the tenancies path to its requests: the constructor
 * gives RequestNode the parent, a segment key and the category Guid, and Request() hands the path
 * from GetPath to a binder whose Get, Patch and Delete each build a message and wrap it in a
 * sender.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Path node for tenancies/{tenancyId}/inshop/productcategories/{productCategoryId}.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNode 
    : RequestNode, ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNode(RequestNode? parent, Guid productCategoryId, InternalBifrostClient internalClient) : base(parent, "product-category-id", productCategoryId)
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Create the binder that will generate the request.
    /// </summary>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeRequestBinder Request()
    {
        // Each call makes a new binder, so Select or Expand set on an earlier binder is not
        // reused.
        return new TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeRequestBinder(_internalClient, this.GetPath());
    }
}
