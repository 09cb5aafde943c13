using BriteNex.Client.Models;

using System.Net.Http;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request binder interface for /tenancies node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesNodeRequestBinder
    {
        /// <summary>
        /// Clause: select
        /// </summary>
        ITenanciesNodeRequestBinder Select(string select);

        /// <summary>
        /// Clause: expand
        /// </summary>
        ITenanciesNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Clause: orderby
        /// </summary>
        ITenanciesNodeRequestBinder OrderBy(string orderBy);

        /// <summary>
        /// Clause: filter
        /// </summary>
        ITenanciesNodeRequestBinder Filter(string filter);

        /// <summary>
        /// Clause: top
        /// </summary>
        ITenanciesNodeRequestBinder Top(int top);

        /// <summary>
        /// Clause: skip
        /// </summary>
        ITenanciesNodeRequestBinder Skip(int skip);

        /// <summary>
        /// Clause: count
        /// </summary>
        ITenanciesNodeRequestBinder Count(bool count);

        /// <summary>
        /// Creates a GET request to /tenancies
        /// </summary>
        /// <returns>A GET request sender</returns>
        ITenanciesNodeGetRequestSender Get();

        /// <summary>
        /// Creates a POST request to /tenancies
        /// </summary>
        /// <param name="body">The request body</param>
        /// <returns>A POST request sender</returns>
        ITenanciesNodePostRequestSender Post(Tenancy body);

        /// <summary>
        /// Creates a GET request to /tenancies
        /// </summary>
        /// <returns>A GET request sender</returns>
        ITenanciesNodeGetRequestSenderV1 GetV1();

        /// <summary>
        /// Creates a POST request to /tenancies
        /// </summary>
        /// <param name="body">The request body</param>
        /// <returns>A POST request sender</returns>
        ITenanciesNodePostRequestSenderV1 PostV1(Tenancy body);

        /// <summary>
        /// Creates a GET request to /tenancies
        /// </summary>
        /// <returns>A GET request sender</returns>
        ITenanciesNodeGetRequestSenderV2 GetV2();

        /// <summary>
        /// Creates a POST request to /tenancies
        /// </summary>
        /// <param name="body">The request body</param>
        /// <returns>A POST request sender</returns>
        ITenanciesNodePostRequestSenderV2 PostV2(Tenancy body);
    }
}
