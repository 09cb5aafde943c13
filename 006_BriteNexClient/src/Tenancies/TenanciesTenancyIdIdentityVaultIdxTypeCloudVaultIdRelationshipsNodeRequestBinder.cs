/*
 * Builds the GET for relationships below a cloud vault id, with optional query options set through
 * chained calls. Each setter stores one value in a field and returns the same binder. Get() then
 * puts all eight fields into a parameter set, appends the query text to the route, creates the
 * request through InternalBifrostClient and returns the sender. The binder is mutable and can be
 * reused.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request builder for /api/tenancies/{tenancy_id}/identity_vault/{idx_type}/{cloud_vault_id}/relationships
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        /// <summary>
        /// Each option starts as null and stays null unless its setter is called; nullable value
        /// types keep an unset top, skip or count apart from 0 or false.
        /// </summary>
        private string? _attribute;
        private string? _select;
        private string? _expand;
        private string? _filter;
        private string? _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder class.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <summary>
        /// Setters overwrite rather than add, so calling one twice keeps only the last value, for
        /// example Filter("a") then Filter("b") leaves "b".
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Attribute(string attribute)
        {
            _attribute = attribute;
            return this;
        }
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Filter(string filter)
        {
            _filter = filter;
            return this;
        }
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        /// <summary>
        /// No range check is made here, so any int, including zero or a negative number, is passed
        /// on to the query as given.
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        /// <summary>
        /// Count(false) stores an explicit false, which differs from never calling Count, where the
        /// field stays null.
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }

            /// <summary>
            /// The options are read at this call, so values set after Get() do not change the
            /// sender it returned; a later Get() builds a new request.
            /// </summary>
            public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeGetRequestSender Get()
            {
                var query = string.Empty;
                // Every key is always present, with null for options never set; for example
                // Top(10).Skip(20) gives "$top" 10 and "$skip" 20 and nulls for the other six,
                // leaving BuildQueryParams to decide what appears.
                query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "attribute", _attribute },
                { "$select", _select },
                { "$expand", _expand },
                { "$filter", _filter },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count }
            });
            // The route and query are joined once here, fixing the request message for the
            // returned sender.
            var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + query, "1", false);
            return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeGetRequestSender(_internalClient, requestMessage);
            }

    }
}
