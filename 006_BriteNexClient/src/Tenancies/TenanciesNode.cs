using BriteNex.Client.Extensions;
using BriteNex.Client.Models;
using System;
using BriteNex.Client;
using System.Net.Http;
namespace BriteNex.Client.Tenancies;
using System = global::System;
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesNode : RequestNode, ITenanciesNode
    {
        private InternalBifrostClient internalClient;
        public TenanciesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "tenancies")
        {
            this.internalClient = internalClient;
        }
        public ITenanciesTenancyIdNode this[Guid TenancyId]{get{return new TenanciesTenancyIdNode(this, TenancyId, internalClient);}}
        public ITenanciesNodeRequestBinder Request(){return new TenanciesNodeRequestBinder(internalClient, GetPath());}
    }
