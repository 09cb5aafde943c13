using System.CodeDom.Compiler;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System;
using BriteNex.Client.Models.Responses;
using Microsoft.AspNetCore.Http;
using BriteNex.Client.Models;
using BriteNex.Client;
using BriteNex.Client.Options;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdInshopImagesNode : RequestNode, ITenanciesTenancyIdInshopImagesNode
    {
        public ITenanciesTenancyIdInshopImagesImageIdNode this[Guid ImageId] => new TenanciesTenancyIdInshopImagesImageIdNode(this, ImageId, _internalClient);
        public ITenanciesTenancyIdInshopImagesUploadNode Upload => new TenanciesTenancyIdInshopImagesUploadNode(this, _internalClient);
        public ITenanciesTenancyIdInshopImagesNodeRequestBinder Request() => new TenanciesTenancyIdInshopImagesNodeRequestBinder(_internalClient, GetPath());
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdInshopImagesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "images")
        {
            _internalClient = internalClient;
        }
    }
}
