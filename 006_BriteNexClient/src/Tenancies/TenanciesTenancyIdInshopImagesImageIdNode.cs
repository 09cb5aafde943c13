using System.CodeDom.Compiler;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using BriteNex.Client.Models.Responses;
using Microsoft.AspNetCore.Http;
using BriteNex.Client.Models;
using BriteNex.Client;
using BriteNex.Client.Options;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdInshopImagesImageIdNode : RequestNode, ITenanciesTenancyIdInshopImagesImageIdNode
    {
        public ITenanciesTenancyIdInshopImagesImageIdStreamNode Stream => new TenanciesTenancyIdInshopImagesImageIdStreamNode(this, _internalClient);
        public ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder Request() => new TenanciesTenancyIdInshopImagesImageIdNodeRequestBinder(_internalClient, GetPath());
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdInshopImagesImageIdNode(RequestNode? parent, Guid imageId, InternalBifrostClient internalClient) : base(parent, "image-id", imageId)
        {
            _internalClient = internalClient;
        }
    }
}
