/*
 * Binder for the entities collection: query options, then Get() or Post(body) yields a sender.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesNodeRequestBinder
{
    /// <summary>
    /// All seven option methods return this binder type, so they chain. Select, Expand, OrderBy and
    /// Filter take strings, Top and Skip take ints, and Count takes a bool.
    /// </summary>
    IEntitiesNodeRequestBinder Select(string select);
    IEntitiesNodeRequestBinder Expand(string expand);
    IEntitiesNodeRequestBinder OrderBy(string orderBy);
    IEntitiesNodeRequestBinder Filter(string filter);
    IEntitiesNodeRequestBinder Top(int top);
    IEntitiesNodeRequestBinder Skip(int skip);
    IEntitiesNodeRequestBinder Count(bool count);
    IEntitiesNodeGetRequestSender Get();
    IEntitiesNodePostRequestSender Post(BriteNex.Client.Models.Entity body);
}
