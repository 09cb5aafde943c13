using BriteNex.Client.Extensions;
using BriteNex.Client.Models;
using System;
using BriteNex.Client;
using System.Net.Http;
namespace BriteNex.Client.Tenancies;
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesNode : RequestNode, ITenanciesNode
    {
        private InternalBifrostClient internalClient;
        public ITenanciesTenancyIdNode this[Guid TenancyId]{get{return new TenanciesTenancyIdNode(this, TenancyId, internalClient);}}
        public ITenanciesNodeRequestBinder Request(){return new TenanciesNodeRequestBinder(internalClient, GetPath());}
    }
