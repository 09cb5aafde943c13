using System;
using System.Collections.Generic;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class EducationalInstitute : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        private string _name;
        private string _description;
        private BriteNex.Client.Models.MultiValueStringAttribute[] _grades = Array.Empty<BriteNex.Client.Models.MultiValueStringAttribute>();
        private System.Nullable<BriteNex.Client.Enums.EducationType> _educationType;
        private System.Nullable<System.DateTime> _attendanceStart;
        private System.Nullable<System.DateTime> _attendanceEnd;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
                this.ChangedProperties.Add("Name");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
                this.ChangedProperties.Add("Description");
            }
        }

        public BriteNex.Client.Models.MultiValueStringAttribute[] Grades
        {
            get
            {
                return _grades;
            }

            set
            {
                _grades = value;
                this.ChangedProperties.Add("Grades");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<BriteNex.Client.Enums.EducationType> EducationType
        {
            get
            {
                return _educationType;
            }

            set
            {
                _educationType = value;
                this.ChangedProperties.Add("EducationType");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.DateTime> AttendanceStart
        {
            get
            {
                return _attendanceStart;
            }

            set
            {
                _attendanceStart = value;
                this.ChangedProperties.Add("AttendanceStart");
            }
        }

        [BriteNex.OpenApi.Common.Attributes.Nullable]
        public System.Nullable<System.DateTime> AttendanceEnd
        {
            get
            {
                return _attendanceEnd;
            }

            set
            {
                _attendanceEnd = value;
                this.ChangedProperties.Add("AttendanceEnd");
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
