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
    public class TenanciesTenancyIdInshopImagesUploadNode : RequestNode, ITenanciesTenancyIdInshopImagesUploadNode
    {
        public ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder Request() => new TenanciesTenancyIdInshopImagesUploadNodeRequestBinder(_internalClient, GetPath());
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdInshopImagesUploadNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "upload")
        {
            _internalClient = internalClient;
        }
    }
}
