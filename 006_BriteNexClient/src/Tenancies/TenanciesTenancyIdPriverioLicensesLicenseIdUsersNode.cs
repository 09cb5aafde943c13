/*
 * Path node for the users segment below a license. It keeps only the shared client and produces
 * binders for its route.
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
    /// Represents the TenanciesTenancyIdPriverioLicensesLicenseIdUsersNode
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdUsersNode : RequestNode, ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNode
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The fixed segment "users" and the parent go to the RequestNode base, which holds the
        /// path chain.
        /// </summary>
        public TenanciesTenancyIdPriverioLicensesLicenseIdUsersNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "users")
        {
            _internalClient = internalClient;
        }
        /// <summary>Creates Request Binder</summary>
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Request()
        {
            // A separate binder per call, each starting with every query option unset.
            return new TenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder(_internalClient, GetPath());
        }
    }
