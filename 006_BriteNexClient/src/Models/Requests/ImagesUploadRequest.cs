using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Interfaces;
using Microsoft.AspNetCore.Http;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models.Requests
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class ImagesUploadRequest : IContract
    {
        #region - Fields -
        private ImageType _type;
        private int _chunkId;
        private bool _isLastChunk;
        private IFormFile _content = new FormFile(new MemoryStream(), 0, 0, string.Empty, string.Empty);
        private byte[] _concurrencyToken = Array.Empty<byte>();
        private Dictionary<string, object> _additionalData = new();
        #endregion

        #region - DynamicProperties -
        /// <summary>
        /// The contents of all extra and unknown properties in a provided payload
        /// </summary>
        public Dictionary<string, object> DynamicProperties
        {
            get
            {
                return _additionalData;
            }
            set
            {
                _additionalData = value;
            }
        }
        #endregion

        #region - ContractMetadata -
        /// <summary>
        /// Contract metadata to pass with the request()
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();
        #endregion

        #region - ChangedProperties -
        /// <summary>
        /// Tracks which properties have been changed
        /// </summary>
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
        #endregion

        #region - Constructor -
        /// <summary>
        /// Constructor used to maintain the state of new objects being sent to the service
        /// </summary>
        public ImagesUploadRequest()
        {
        }
        #endregion

        #region - Type -
        /// <summary>
        /// The Type of image being uploaded
        /// </summary>
        public ImageType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                ChangedProperties.Add("Type");
            }
        }
        #endregion

        #region - ChunkId -
        /// <summary>
        /// The Id of the chunk within the image
        /// </summary>
        public int ChunkId
        {
            get
            {
                return _chunkId;
            }
            set
            {
                _chunkId = value;
                ChangedProperties.Add("ChunkId");
            }
        }
        #endregion

        #region - IsLastChunk -
        /// <summary>
        /// Indicates if this chunk marks the end of the image being uploaded
        /// </summary>
        public bool IsLastChunk
        {
            get
            {
                return _isLastChunk;
            }
            set
            {
                _isLastChunk = value;
                ChangedProperties.Add("IsLastChunk");
            }
        }
        #endregion

        #region - Content -
        /// <summary>
        /// The image chunk as raw bytes
        /// </summary>
        public IFormFile Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
                ChangedProperties.Add("Content");
            }
        }
        #endregion

        #region - ConcurrencyToken -
        /// <summary>
        /// A token generated that represents the current state of the connector's images within persistent storage
        /// </summary>
        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }
        #endregion
    }
}
