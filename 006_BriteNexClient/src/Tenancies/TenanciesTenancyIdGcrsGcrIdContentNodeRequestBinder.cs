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
    /// Request builder for TenanciesTenancyIdGcrsGcrIdContentNode
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder : ITenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder
    {
        #region Constructors

        private readonly InternalBifrostClient internalClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder"/> class.
        /// </summary>
        /// <param name="internalClient">The internal client.</param>
        /// <param name="route">The route.</param>
        public TenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder(InternalBifrostClient internalClient, string route)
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

        private VersionType? _versionType;

        #endregion Properties

        #region API

        /// <summary>
        /// versionType.
        /// </summary>
        /// <param name="versionType">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder VersionType(VersionType versionType)
        {
            _versionType = versionType;
            return this;
        }

        /// <summary>
        /// GET GcrsGcrIdContent
        /// 
        /// Returns GCR blueprint ZIP file. Called by workers when downloading GCRs.
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdContentNodeGetRequestSender Get()
        {
            string _queryParams = string.Empty;

            _queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "versionType", _versionType },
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

            return new TenanciesTenancyIdGcrsGcrIdContentNodeGetRequestSender(internalClient, requestMessage);
        }

        #endregion API
    }
}
