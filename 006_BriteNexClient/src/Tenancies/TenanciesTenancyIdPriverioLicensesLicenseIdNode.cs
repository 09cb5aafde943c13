/*
 * Path node for a single license identified by a Guid. From it a caller reaches the active-users,
 * usage and users child nodes and a request binder. Each child is built with this node as its
 * parent and the same shared client.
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
    /// Represents the TenanciesTenancyIdPriverioLicensesLicenseIdNode
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdNode : RequestNode, ITenanciesTenancyIdPriverioLicensesLicenseIdNode
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The Guid is given to RequestNode alongside the name "license-id"; the base class decides
        /// how the two become part of the path.
        /// </summary>
        public TenanciesTenancyIdPriverioLicensesLicenseIdNode(RequestNode? parent, Guid licenseId, InternalBifrostClient internalClient) : base(parent, "license-id", licenseId)
        {
            _internalClient = internalClient;
        }
        /// <summary>Gets the <see cref="ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNode" /></summary>
        public ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNode ActiveUsers
        {
            get
            {
                // Each read of a child property allocates a new node, and none are cached. Two
                // reads therefore give distinct objects built from the same parent.
                return new TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNode(this, _internalClient);
            }
        }
        /// <summary>Gets the <see cref="ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNode" /></summary>
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNode Usage
        {
            get
            {
                return new TenanciesTenancyIdPriverioLicensesLicenseIdUsageNode(this, _internalClient);
            }
        }
        /// <summary>Gets the <see cref="ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNode" /></summary>
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNode Users
        {
            get
            {
                return new TenanciesTenancyIdPriverioLicensesLicenseIdUsersNode(this, _internalClient);
            }
        }
        /// <summary>Creates Request Binder</summary>
        public ITenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder Request()
        {
            // Binder for this license route itself, offering Get with Select and Expand, and
            // Patch.
            return new TenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder(_internalClient, GetPath());
        }
    }
