using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityClustersNode : RequestNode, ITenanciesTenancyIdIdentityClustersNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityClustersNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "clusters")
        {
            _client = internalClient;
        }


        public ITenanciesTenancyIdIdentityClustersClusterIdNode this[int ClusterId]
        {
            get { return new TenanciesTenancyIdIdentityClustersClusterIdNode(this, ClusterId, _client); }
        }

        public ITenanciesTenancyIdIdentityClustersNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityClustersNodeRequestBinder(_client, GetPath());
        }
    }
}
