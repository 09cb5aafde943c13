// Generated from OpenAPI schema. Do not edit.
namespace BriteNex.Client.Models.Requests
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class AlertsPatchRequest : BriteNex.OpenApi.Common.Interfaces.IContract
    {
        public BriteNex.Client.Enums.AlertState State
        {
            get { return _state; }
            set
            {
                _state = value;
                ChangedProperties.Add("State");
            }
        }

        /// <summary>
        /// Message that should be shown for the alert. If Not set, default message is used
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                ChangedProperties.Add("Message");
            }
        }

        /// <summary>
        /// Optional Link to a knowledge base article describing this Knowledge Base URL
        /// </summary>
        public string KnowledgeBaseUrl
        {
            get { return _knowledgeBaseUrl; }
            set
            {
                _knowledgeBaseUrl = value;
                ChangedProperties.Add("KnowledgeBaseUrl");
            }
        }

        public bool DismissAllowed
        {
            get { return _dismissAllowed; }
            set
            {
                _dismissAllowed = value;
                ChangedProperties.Add("DismissAllowed");
            }
        }

        /// <summary>
        /// Type of alert to be defined
        /// </summary>
        public BriteNex.Client.Enums.AlertType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                ChangedProperties.Add("Type");
            }
        }

        /// <summary>
        /// Title of the alert to be shown
        /// </summary>
        public string AlertTittle
        {
            get { return _alertTittle; }
            set
            {
                _alertTittle = value;
                ChangedProperties.Add("AlertTittle");
            }
        }

        public string AlertTitle
        {
            get { return _alertTitle; }
            set
            {
                _alertTitle = value;
                ChangedProperties.Add("AlertTitle");
            }
        }

        /// <summary>
        /// Severity of the alert
        /// </summary>
        public BriteNex.Client.Enums.SeverityType Severity
        {
            get { return _severity; }
            set
            {
                _severity = value;
                ChangedProperties.Add("Severity");
            }
        }

        /// <summary>
        /// Lifetime of the alert before it expires by default (defaults = 5 days)
        /// </summary>
        public int LifeTime
        {
            get { return _lifeTime; }
            set
            {
                _lifeTime = value;
                ChangedProperties.Add("LifeTime");
            }
        }

        /// <summary>
        /// Lifetime of the alert after being dismissed before it expires (defaults = 0days which are unlimited)
        /// </summary>
        public int DismissLifetime
        {
            get { return _dismissLifetime; }
            set
            {
                _dismissLifetime = value;
                ChangedProperties.Add("DismissLifetime");
            }
        }

        /// <summary>
        /// Identifier of the read access permission to be able to open the alert
        /// </summary>
        public int ReadPermissionId
        {
            get { return _readPermissionId; }
            set
            {
                _readPermissionId = value;
                ChangedProperties.Add("ReadPermissionId");
            }
        }

        /// <summary>
        /// Identifier of the dismiss access permission to be able to open the alert
        /// </summary>
        public int DismissPermissionId
        {
            get { return _dismissPermissionId; }
            set
            {
                _dismissPermissionId = value;
                ChangedProperties.Add("DismissPermissionId");
            }
        }

        /// <summary>
        /// Type of component the alert is linked to, which then determines what severity should take precendence and be colorized accordingly
        /// </summary>
        public BriteNex.Client.Enums.AlertLinkType LinkedTo
        {
            get { return _linkedTo; }
            set
            {
                _linkedTo = value;
                ChangedProperties.Add("LinkedTo");
            }
        }

        /// <summary>
        /// Concurrency Token (ETag) of the alert
        /// </summary>
        public byte[] ConcurrencyToken
        {
            get { return _concurrencyToken; }
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }

        private BriteNex.Client.Enums.AlertState _state;
        private string _message = string.Empty;
        private string _knowledgeBaseUrl = string.Empty;
        private bool _dismissAllowed;
        private BriteNex.Client.Enums.AlertType _type;
        private string _alertTittle = string.Empty;
        private string _alertTitle = string.Empty;
        private BriteNex.Client.Enums.SeverityType _severity;
        private int _lifeTime;
        private int _dismissLifetime;
        private int _readPermissionId;
        private int _dismissPermissionId;
        private BriteNex.Client.Enums.AlertLinkType _linkedTo;
        
        private byte[] _concurrencyToken = System.Array.Empty<byte>();
        
        /// <summary>
        /// Additional properties or unrecognized properties returned when developer overrides this class
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// Property bag for contract-level and nested metadata, including HTTP response codes.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Tracks properties explicitly assigned by the caller (singular or part of complex initialization)
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
    }
}
