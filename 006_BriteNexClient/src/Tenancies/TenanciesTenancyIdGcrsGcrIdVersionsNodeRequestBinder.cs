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
    /// Request builder for TenanciesTenancyIdGcrsGcrIdVersionsNode
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder : ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder
    {
        #region Constructors

        private readonly InternalBifrostClient internalClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder"/> class.
        /// </summary>
        /// <param name="internalClient">The internal client.</param>
        /// <param name="route">The route.</param>
        public TenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder(InternalBifrostClient internalClient, string route)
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
        public ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }

        /// <summary>
        /// expand.
        /// </summary>
        /// <param name="expand">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }

        /// <summary>
        /// orderBy.
        /// </summary>
        /// <param name="orderBy">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }

        /// <summary>
        /// top.
        /// </summary>
        /// <param name="top">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }

        /// <summary>
        /// skip.
        /// </summary>
        /// <param name="skip">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }

        /// <summary>
        /// count.
        /// </summary>
        /// <param name="count">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }

        /// <summary>
        /// GET GcrsGcrIdVersions
        /// 
        /// Returns versions of a GCR for a tenancy. Called by workers and UIs.
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdVersionsNodeGetRequestSender Get()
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

            return new TenanciesTenancyIdGcrsGcrIdVersionsNodeGetRequestSender(internalClient, requestMessage);
        }

        /// <summary>
        /// POST GcrsGcrIdVersions
        /// 
        /// Uploads a new version of a GCR to a specific tenancy.
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdVersionsNodePostRequestSender Post(global::BriteNex.Client.Models.Requests.GcrVersionsPostRequest body)
        {
            string _queryParams = string.Empty;

            _queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "$select", _select },
                { "$expand", _expand },
            });

            RequestMessage requestMessage = InternalBifrostClient.CreateRequest(
                HttpMethod.Post,
                route + _queryParams,
                "1",
                false,
                body,
                "multipart/form-data",
                false,
                false,
                null);

            return new TenanciesTenancyIdGcrsGcrIdVersionsNodePostRequestSender(internalClient, requestMessage);
        }

        #endregion API
    }
}
