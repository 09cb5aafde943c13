using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.Options;

#pragma warning disable CS8619, CS8620, CS0105

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Navigation-only node with no Request() method, so nothing can be sent to the inshop path itself.
/// Callers reach images, product categories, suppliers or support first, then bind options and pick
/// a verb there. Adding Request() would need a matching binder and sender interfaces.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopNode
{
    /// <summary>
    /// Gets the request's images node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopImagesNode</returns>
    ITenanciesTenancyIdInshopImagesNode Images { get; }

    /// <summary>
    /// Gets the request's productcategories node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesNode</returns>
    ITenanciesTenancyIdInshopProductcategoriesNode Productcategories { get; }

    /// <summary>
    /// Gets the request's suppliers node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersNode</returns>
    ITenanciesTenancyIdInshopSuppliersNode Suppliers { get; }

    /// <summary>
    /// Gets the request's support node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopSupportNode</returns>
    ITenanciesTenancyIdInshopSupportNode Support { get; }

}
