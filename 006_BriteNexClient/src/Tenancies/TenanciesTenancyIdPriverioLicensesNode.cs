/*
 * Path node for the licenses collection under a tenancy. From it a caller reaches one license by
 * Guid, a license looked up by string key, the validate child, or a binder for the collection
 * route. Each of these is created with this node as parent and the same shared client.
 */
#nullable enable
#region Using Directives

using System;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;

#endregion


namespace BriteNex.Client.Tenancies;

    /// <summary>
    /// Represents the TenanciesTenancyIdPriverioLicensesNode
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesNode : RequestNode, ITenanciesTenancyIdPriverioLicensesNode
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The fixed segment "licenses" is registered with the base along with the parent.
        /// </summary>
        public TenanciesTenancyIdPriverioLicensesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "licenses")
        {
            _internalClient = internalClient;
        }
        /// <summary>Gets the <see cref="ITenanciesTenancyIdPriverioLicensesLicenseIdNode" /></summary>
        public ITenanciesTenancyIdPriverioLicensesLicenseIdNode this[Guid LicenseId]
        {
            get
            {
                // This is the Guid overload of the indexer. C# overload resolution picks it for
                // Guid arguments and the string overload below for text, leading to different node
                // types.
                return new TenanciesTenancyIdPriverioLicensesLicenseIdNode(this, LicenseId, _internalClient);
            }
        }
        /// <summary>Gets the <see cref="ITenanciesTenancyIdPriverioLicensesLicenseKeyNode" /></summary>
        public ITenanciesTenancyIdPriverioLicensesLicenseKeyNode this[string LicenseKey]
        {
            get
            {
                // Any string key, an empty one included, is passed through without checks here.
                return new TenanciesTenancyIdPriverioLicensesLicenseKeyNode(this, LicenseKey, _internalClient);
            }
        }
        /// <summary>Gets the <see cref="ITenanciesTenancyIdPriverioLicensesValidateNode" /></summary>
        public ITenanciesTenancyIdPriverioLicensesValidateNode Validate
        {
            get
            {
                // Validate is a fixed child segment, reached as a property instead of through an
                // indexer.
                return new TenanciesTenancyIdPriverioLicensesValidateNode(this, _internalClient);
            }
        }
        /// <summary>Creates Request Binder</summary>
        public ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Request()
        {
            // Creates a new binder on each call, bound to the route from GetPath().
            return new TenanciesTenancyIdPriverioLicensesNodeRequestBinder(_internalClient, GetPath());
        }
    }
