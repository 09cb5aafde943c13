using BriteNex.Client.Enums;
using BriteNex.Client.Extensions;
using BriteNex.Client.Models;

using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request builder for TenanciesTenancyIdGcrsGcrIdNode
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdNodeRequestBinder : ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder
    {
        #region Constructors

        private readonly InternalBifrostClient internalClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdGcrsGcrIdNodeRequestBinder"/> class.
        /// </summary>
        /// <param name="internalClient">The internal client.</param>
        /// <param name="route">The route.</param>
        public TenanciesTenancyIdGcrsGcrIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the path.
        /// </summary>
        private string? route { get; }

        private string? _select;
        private string? _expand;
        private string? _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        #endregion Properties

        #region API

        /// <summary>
        /// select.
        /// </summary>
        /// <param name="select">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }

        /// <summary>
        /// expand.
        /// </summary>
        /// <param name="expand">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }

        /// <summary>
        /// orderBy.
        /// </summary>
        /// <param name="orderBy">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }

        /// <summary>
        /// top.
        /// </summary>
        /// <param name="top">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }

        /// <summary>
        /// skip.
        /// </summary>
        /// <param name="skip">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }

        /// <summary>
        /// count.
        /// </summary>
        /// <param name="count">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }

        /// <summary>
        /// GET GcrsGcrId
        /// 
        /// Returns GCR content handling. Called by workers when downloading GCRs.
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdNodeGetRequestSender Get()
        {
            string _queryParams = string.Empty;

            _queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "$select", _select },
                { "$expand", _expand },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count },
            });

            RequestMessage requestMessage = InternalBifrostClient.CreateRequest(
                HttpMethod.Get,
                route + _queryParams,
                "1",
                false,
                null,
                null,
                false,
                false,
                null);

            return new TenanciesTenancyIdGcrsGcrIdNodeGetRequestSender(internalClient, requestMessage);
        }

        /// <summary>
        /// PATCH GcrsGcrId
        /// 
        /// Updates GCR node properties. Called by workers for blueprint editing.
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdNodePatchRequestSender Patch(global::BriteNex.Client.Models.Requests.GcrsPatchRequest body)
        {
            string _queryParams = string.Empty;

            _queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "$select", _select },
                { "$expand", _expand },
            });

            RequestMessage requestMessage = InternalBifrostClient.CreateRequest(
                HttpMethod.Patch,
                route + _queryParams,
                "1",
                false,
                body,
                "application/json",
                false,
                false,
                null);

            return new TenanciesTenancyIdGcrsGcrIdNodePatchRequestSender(internalClient, requestMessage);
        }

        /// <summary>
        /// DELETE GcrsGcrId
        /// 
        /// Marks a GCR as deleted. Can be undeleted within grace period.
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdNodeDeleteRequestSender Delete()
        {
            string _queryParams = string.Empty;

            _queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });

            RequestMessage requestMessage = InternalBifrostClient.CreateRequest(
                HttpMethod.Delete,
                route + _queryParams,
                "1",
                false,
                null,
                null,
                false,
                false,
                null);

            return new TenanciesTenancyIdGcrsGcrIdNodeDeleteRequestSender(internalClient, requestMessage);
        }

        #endregion API
    }
}
