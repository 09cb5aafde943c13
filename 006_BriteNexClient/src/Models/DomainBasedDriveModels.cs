using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.Client;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    [JsonPolymorphic()]
    [JsonDerivedType(typeof(PriverioDirectOneDriveDriveSetting), "DirectOneDrive")]
    [JsonDerivedType(typeof(PriverioDirectSharedOneDriveDriveSetting), "DirectSharedOneDrive")]
    [JsonDerivedType(typeof(PriverioDirectSharePointDocumentLibraryDriveSetting), "DirectSharePointDocumentLibrary")]
    [JsonDerivedType(typeof(PriverioDirectSharePointSiteDriveSetting), "DirectSharePointSite")]
    [JsonDerivedType(typeof(PriverioDynamicCustomDriveSetting), "DynamicCustom")]
    [JsonDerivedType(typeof(PriverioDynamicMicrosoftTeamsDriveSetting), "DynamicMicrosoftTeams")]
    [JsonDerivedType(typeof(PriverioDynamicOneDriveShortcutsDriveSetting), "DynamicOneDriveShortcuts")]
    [JsonDerivedType(typeof(PriverioDynamicSharePointSitesDriveSetting), "DynamicSharePointSites")]
    public class PriverioDynamicDriveSettingData : IContract
    {
        public Dictionary<string, object> DynamicProperties { get; set; } = new();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

        public PriverioDynamicDriveSettingData() { }


        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }
        
        /// <summary>
        /// Casts this dynamic model to a specific derived type
        /// </summary>
        /// <typeparam name="T">The derived class type</typeparam>
        /// <returns>The data cast to the specified type</returns>
        /// <exception cref="InvalidCastException">If data is not of the specified type</exception>
        public T As<T>() where T : PriverioDynamicDriveSettingData
        {
            if (this is T result)
            {
                return result;
            }
            throw new InvalidCastException();
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioDirectOneDriveDriveSetting : PriverioDynamicDriveSettingData
    {
        private string? _deepLinkFolderPath;
        [Nullable]
        public string? DeepLinkFolderPath
        {
            get => _deepLinkFolderPath;
            set
            {
                _deepLinkFolderPath = value;
                ChangedProperties.Add("DeepLinkFolderPath");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioDirectSharedOneDriveDriveSetting : PriverioDynamicDriveSettingData
    {
        [global::System.Text.Json.Serialization.JsonConstructor]
        internal PriverioDirectSharedOneDriveDriveSetting()
        {
            _email = string.Empty;
        }

        public PriverioDirectSharedOneDriveDriveSetting(string email)
        {
            this._email = email;
            ChangedProperties.Add("Email");

        }

        private string _email;
        [RequiredInVersions]
        public string Email
        {
            get => _email;
            set
            {
                _email = value;
                ChangedProperties.Add("Email");
            }
        }

        private string? _deepLinkFolderPath;
        [Nullable]
        public string? DeepLinkFolderPath
        {
            get => _deepLinkFolderPath;
            set
            {
                _deepLinkFolderPath = value;
                ChangedProperties.Add("DeepLinkFolderPath");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioDirectSharePointDocumentLibraryDriveSetting : PriverioDynamicDriveSettingData
    {
        [global::System.Text.Json.Serialization.JsonConstructor]
        internal PriverioDirectSharePointDocumentLibraryDriveSetting()
        {
            _url = string.Empty;
        }

        public PriverioDirectSharePointDocumentLibraryDriveSetting(string url)
        {
            this._url = url;
            ChangedProperties.Add("Url");

        }

        private string _url;
        [RequiredInVersions]
        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                ChangedProperties.Add("Url");
            }
        }

        private string? _deepLinkFolderPath;
        [Nullable]
        public string? DeepLinkFolderPath
        {
            get => _deepLinkFolderPath;
            set
            {
                _deepLinkFolderPath = value;
                ChangedProperties.Add("DeepLinkFolderPath");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioDirectSharePointSiteDriveSetting : PriverioDynamicDriveSettingData
    {
        [global::System.Text.Json.Serialization.JsonConstructor]
        internal PriverioDirectSharePointSiteDriveSetting()
        {
            _url = string.Empty;
        }

        public PriverioDirectSharePointSiteDriveSetting(string url)
        {
            this._url = url;
            ChangedProperties.Add("Url");

        }

        private string? _customSiteNameAttribute;
        [Nullable]
        public string? CustomSiteNameAttribute
        {
            get => _customSiteNameAttribute;
            set
            {
                _customSiteNameAttribute = value;
                ChangedProperties.Add("CustomSiteNameAttribute");
            }
        }

        private string _url;
        [RequiredInVersions]
        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                ChangedProperties.Add("Url");
            }
        }

        private bool _isMsIconsDisabled;
        public bool IsMsIconsDisabled
        {
            get => _isMsIconsDisabled;
            set
            {
                _isMsIconsDisabled = value;
                ChangedProperties.Add("IsMsIconsDisabled");
            }
        }

        private bool _isIncludeSubSitesDisabled;
        public bool IsIncludeSubSitesDisabled
        {
            get => _isIncludeSubSitesDisabled;
            set
            {
                _isIncludeSubSitesDisabled = value;
                ChangedProperties.Add("IsIncludeSubSitesDisabled");
            }
        }

        private HierarchyType _hierarchyType = HierarchyType.Hierarchy;
        public HierarchyType HierarchyType
        {
            get => _hierarchyType;
            set
            {
                _hierarchyType = value;
                ChangedProperties.Add("HierarchyType");
            }
        }

        private bool _enableV2Compatibility = false;
        public bool EnableV2Compatibility
        {
            get => _enableV2Compatibility;
            set
            {
                _enableV2Compatibility = value;
                ChangedProperties.Add("EnableV2Compatibility");
            }
        }

        private int _cacheLifetimeInSeconds = 10800;
        public int CacheLifetimeInSeconds
        {
            get => _cacheLifetimeInSeconds;
            set
            {
                _cacheLifetimeInSeconds = value;
                ChangedProperties.Add("CacheLifetimeInSeconds");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioCustomDrive : IContract
    {
        public Dictionary<string, object> DynamicProperties { get; set; } = new();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

        private string? _customSiteNameAttribute;
        [Nullable]
        public string? CustomSiteNameAttribute
        {
            get => _customSiteNameAttribute;
            set
            {
                _customSiteNameAttribute = value;
                ChangedProperties.Add("CustomSiteNameAttribute");
            }
        }

        private string _folderName = string.Empty;
        public string FolderName
        {
            get => _folderName;
            set
            {
                _folderName = value;
                ChangedProperties.Add("FolderName");
            }
        }

        private BriteNex.Client.Enums.DriveType _driveType;
        [DynamicModelDiscriminator]
        public BriteNex.Client.Enums.DriveType DriveType
        {
            get => _driveType;
            set
            {
                _driveType = value;
                ChangedProperties.Add("DriveType");
            }
        }

        private PriverioDynamicDriveSetting _driveSetting = new PriverioDynamicDriveSetting();
        public PriverioDynamicDriveSetting DriveSetting
        {
            get => _driveSetting;
            set
            {
                _driveSetting = value;
                ChangedProperties.Add("DriveSetting");
            }
        }

        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioDynamicCustomDriveSetting : PriverioDynamicDriveSettingData
    {
        private int _cacheLifetimeInSeconds = 10800;
        public int CacheLifetimeInSeconds
        {
            get => _cacheLifetimeInSeconds;
            set
            {
                _cacheLifetimeInSeconds = value;
                ChangedProperties.Add("CacheLifetimeInSeconds");
            }
        }

        private PriverioCustomDrive[] _drives = Array.Empty<PriverioCustomDrive>();
        public PriverioCustomDrive[] Drives
        {
            get => _drives;
            set
            {
                _drives = value;
                ChangedProperties.Add("Drives");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class SiteExclusion : IContract
    {
        public Dictionary<string, object> DynamicProperties { get; set; } = new();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

        private string? _url;
        [Nullable]
        public string? Url
        {
            get => _url;
            set
            {
                _url = value;
                ChangedProperties.Add("Url");
            }
        }

        private string[]? _except;
        [Nullable]
        public string[]? Except
        {
            get => _except;
            set
            {
                _except = value;
                ChangedProperties.Add("Except");
            }
        }

        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioDynamicMicrosoftTeamsDriveSetting : PriverioDynamicDriveSettingData
    {
        private bool _isMsIconsDisabled;
        public bool IsMsIconsDisabled
        {
            get => _isMsIconsDisabled;
            set
            {
                _isMsIconsDisabled = value;
                ChangedProperties.Add("IsMsIconsDisabled");
            }
        }

        private bool _isShowArchivedTeamsEnabled;
        public bool IsShowArchivedTeamsEnabled
        {
            get => _isShowArchivedTeamsEnabled;
            set
            {
                _isShowArchivedTeamsEnabled = value;
                ChangedProperties.Add("IsShowArchivedTeamsEnabled");
            }
        }

        private bool _enableV2Compatibility = false;
        public bool EnableV2Compatibility
        {
            get => _enableV2Compatibility;
            set
            {
                _enableV2Compatibility = value;
                ChangedProperties.Add("EnableV2Compatibility");
            }
        }

        private int _cacheLifetimeInSeconds = 10800;
        public int CacheLifetimeInSeconds
        {
            get => _cacheLifetimeInSeconds;
            set
            {
                _cacheLifetimeInSeconds = value;
                ChangedProperties.Add("CacheLifetimeInSeconds");
            }
        }

        private SiteExclusion[]? _siteExclusions;
        [Nullable]
        public SiteExclusion[]? SiteExclusions
        {
            get => _siteExclusions;
            set
            {
                _siteExclusions = value;
                ChangedProperties.Add("SiteExclusions");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioDynamicOneDriveShortcutsDriveSetting : PriverioDynamicDriveSettingData
    {
        private bool _enableV2Compatibility = false;
        public bool EnableV2Compatibility
        {
            get => _enableV2Compatibility;
            set
            {
                _enableV2Compatibility = value;
                ChangedProperties.Add("EnableV2Compatibility");
            }
        }

        private int _cacheLifetimeInSeconds = 10800;
        public int CacheLifetimeInSeconds
        {
            get => _cacheLifetimeInSeconds;
            set
            {
                _cacheLifetimeInSeconds = value;
                ChangedProperties.Add("CacheLifetimeInSeconds");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioDynamicSharePointSitesDriveSetting : PriverioDynamicDriveSettingData
    {
        private string? _customSiteNameAttribute;
        [Nullable]
        public string? CustomSiteNameAttribute
        {
            get => _customSiteNameAttribute;
            set
            {
                _customSiteNameAttribute = value;
                ChangedProperties.Add("CustomSiteNameAttribute");
            }
        }

        private bool _isMsIconsDisabled;
        public bool IsMsIconsDisabled
        {
            get => _isMsIconsDisabled;
            set
            {
                _isMsIconsDisabled = value;
                ChangedProperties.Add("IsMsIconsDisabled");
            }
        }

        private AdditionalSiteTypes _additionalSiteTypes;
        public AdditionalSiteTypes AdditionalSiteTypes
        {
            get => _additionalSiteTypes;
            set
            {
                _additionalSiteTypes = value;
                ChangedProperties.Add("AdditionalSiteTypes");
            }
        }

        private HierarchyType _hierarchyType = HierarchyType.Hierarchy;
        public HierarchyType HierarchyType
        {
            get => _hierarchyType;
            set
            {
                _hierarchyType = value;
                ChangedProperties.Add("HierarchyType");
            }
        }

        private bool _enableV2Compatibility = false;
        public bool EnableV2Compatibility
        {
            get => _enableV2Compatibility;
            set
            {
                _enableV2Compatibility = value;
                ChangedProperties.Add("EnableV2Compatibility");
            }
        }

        private int _cacheLifetimeInSeconds = 10800;
        public int CacheLifetimeInSeconds
        {
            get => _cacheLifetimeInSeconds;
            set
            {
                _cacheLifetimeInSeconds = value;
                ChangedProperties.Add("CacheLifetimeInSeconds");
            }
        }

        private SiteExclusion[]? _siteExclusions;
        [Nullable]
        public SiteExclusion[]? SiteExclusions
        {
            get => _siteExclusions;
            set
            {
                _siteExclusions = value;
                ChangedProperties.Add("SiteExclusions");
            }
        }
    }
}
