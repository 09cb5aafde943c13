using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.Client.Enums;
using System.Text.Json.Serialization;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using System.IO;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class GcrUpload : IContract
    {
        
        public GcrUpload(
)
        {
        }
        private string _mainModuleName = String.Empty;
        public string MainModuleName
        {
            get => _mainModuleName;
            set { _mainModuleName = value; ChangedProperties.Add("MainModuleName"); }
        }
        private string _description = String.Empty;
        public string Description
        {
            get => _description;
            set { _description = value; ChangedProperties.Add("Description"); }
        }
        private GCRType _type;
        public GCRType Type
        {
            get => _type;
            set { _type = value; ChangedProperties.Add("Type"); }
        }
        private Guid? _gcrId;
        [Nullable]
        public Guid? GcrId
        {
            get => _gcrId;
            set { _gcrId = value; ChangedProperties.Add("GcrId"); }
        }
        private int? _chunkId;
        [Nullable]
        public int? ChunkId
        {
            get => _chunkId;
            set { _chunkId = value; ChangedProperties.Add("ChunkId"); }
        }
        private bool? _isLastChunk;
        [Nullable]
        public bool? IsLastChunk
        {
            get => _isLastChunk;
            set { _isLastChunk = value; ChangedProperties.Add("IsLastChunk"); }
        }
        private IFormFile _content = new FormFile(new MemoryStream(), 0, 0, String.Empty, String.Empty);
        public IFormFile Content
        {
            get => _content;
            set { _content = value; ChangedProperties.Add("Content"); }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
        }

        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
