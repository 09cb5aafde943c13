using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class Picture : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private int _height;
        private int _width;
        private byte[] _data;
        private BriteNex.Client.Enums.PictureFormatType _format;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public int Height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;
                this.ChangedProperties.Add("Height");
            }
        }

        public int Width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;
                this.ChangedProperties.Add("Width");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public byte[] Data
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
                this.ChangedProperties.Add("Data");
            }
        }

        public BriteNex.Client.Enums.PictureFormatType Format
        {
            get
            {
                return _format;
            }

            set
            {
                _format = value;
                this.ChangedProperties.Add("Format");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }

            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }

        public Dictionary<string, object> DynamicProperties { get; set; } = new();

        [System.Text.Json.Serialization.JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [System.Text.Json.Serialization.JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
