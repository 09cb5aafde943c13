/*
 * Path node for the active-users segment under a license: it ties that segment to its parent chain
 * and produces a request binder for it.
 */
#nullable enable
#region Using Directives

using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;

#endregion


namespace BriteNex.Client.Tenancies;

    /// <summary>
    /// Represents the TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNode
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNode : RequestNode, ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNode
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The literal "active-users" is passed to the RequestNode base together with the parent,
        /// which attaches this segment to the chain it was reached from.
        /// </summary>
        public TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "active-users")
        {
            _internalClient = internalClient;
        }
        /// <summary>Creates Request Binder</summary>
        public ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Request()
        {
            // GetPath() is evaluated at this call, so the binder receives its route as a plain
            // string. Each call also creates a separate binder with its own query state.
            return new TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder(_internalClient, GetPath());
        }
    }
