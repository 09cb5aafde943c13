/*
 * Binder for one entity: query options plus three methods that end the chain.
 */
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdNodeRequestBinder
{
    /// <summary>
    /// Select and Expand return this binder type, so they can be chained before Get, Patch or
    /// Delete picks the sender.
    /// </summary>
    IEntitiesEntityIdNodeRequestBinder Select(string select);
    IEntitiesEntityIdNodeRequestBinder Expand(string expand);
    IEntitiesEntityIdNodeGetRequestSender Get();
    IEntitiesEntityIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.EntitiesPatchRequest body);
    IEntitiesEntityIdNodeDeleteRequestSender Delete();
}
