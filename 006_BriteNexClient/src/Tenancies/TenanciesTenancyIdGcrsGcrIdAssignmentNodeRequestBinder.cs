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
    /// Request builder for TenanciesTenancyIdGcrsGcrIdAssignmentNode
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder : ITenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder
    {
        #region Constructors

        private readonly InternalBifrostClient internalClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder"/> class.
        /// </summary>
        /// <param name="internalClient">The internal client.</param>
        /// <param name="route">The route.</param>
        public TenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder(InternalBifrostClient internalClient, string route)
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

        #endregion Properties

        #region API

        /// <summary>
        /// select.
        /// </summary>
        /// <param name="select">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }

        /// <summary>
        /// expand.
        /// </summary>
        /// <param name="expand">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }

        /// <summary>
        /// POST GcrAssignment
        /// 
        /// Assigns a GCR to a tenancy.
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdAssignmentNodePostRequestSender Post()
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
                null,
                null,
                false,
                false,
                null);

            return new TenanciesTenancyIdGcrsGcrIdAssignmentNodePostRequestSender(internalClient, requestMessage);
        }

        /// <summary>
        /// DELETE GcrAssignment
        /// 
        /// Deletes a GCR assignment (revokes privilege). Called by workers when revoking GCR privilege.
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdAssignmentNodeDeleteRequestSender Delete()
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

            return new TenanciesTenancyIdGcrsGcrIdAssignmentNodeDeleteRequestSender(internalClient, requestMessage);
        }

        #endregion API
    }
}
