/*
 * Path node for the usage segment below a license. It holds no query state and only yields a
 * binder bound to its route.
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
    /// Represents the TenanciesTenancyIdPriverioLicensesLicenseIdUsageNode
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdUsageNode : RequestNode, ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNode
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Registers the fixed segment "usage" with the base node and keeps the shared client for
        /// the binder.
        /// </summary>
        public TenanciesTenancyIdPriverioLicensesLicenseIdUsageNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "usage")
        {
            _internalClient = internalClient;
        }
        /// <summary>Creates Request Binder</summary>
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder Request()
        {
            // Creates a new binder per call, so query options set on one binder never leak into
            // another.
            return new TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder(_internalClient, GetPath());
        }
    }
