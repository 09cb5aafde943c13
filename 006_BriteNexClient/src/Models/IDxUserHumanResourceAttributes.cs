namespace BriteNex.Client.Models;
using global::System.CodeDom.Compiler;
using global::System.Text.Json.Serialization;
using System;
using global::System.Collections.Generic;
using global::System.Net.Http;
using global::System.Web;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxUserHumanResourceAttributes: IContract
{
    private string _contractorId;
    private string _costCentre;
    private string _jobTitle;
    private string _employeeID;
    private string _employeeType;
    private DateTime? _contractEndDateTime;
    private MultiValueStringAttribute[] _jobRoles = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _organizationalDepartments = Array.Empty<MultiValueStringAttribute>();
    private string _payrollNumber;
    private string _responsibilities;
    private string _taxNumber;
    private DateTime? _contractStartDateTime;
    private Project _projects = new Project();
    private byte[] _concurrencyToken = Array.Empty<byte>();

    [Nullable]
    public string? ContractorId
    {
        get => _contractorId;
        set
        {
            _contractorId = value;
            ChangedProperties.Add(nameof(ContractorId));
        }
    }

    [Nullable]
    public string? CostCentre
    {
        get => _costCentre;
        set
        {
            _costCentre = value;
            ChangedProperties.Add(nameof(CostCentre));
        }
    }

    [Nullable]
    public string? JobTitle
    {
        get => _jobTitle;
        set
        {
            _jobTitle = value;
            ChangedProperties.Add(nameof(JobTitle));
        }
    }

    [Nullable]
    public string? EmployeeID
    {
        get => _employeeID;
        set
        {
            _employeeID = value;
            ChangedProperties.Add(nameof(EmployeeID));
        }
    }

    [Nullable]
    public string? EmployeeType
    {
        get => _employeeType;
        set
        {
            _employeeType = value;
            ChangedProperties.Add(nameof(EmployeeType));
        }
    }

    [Nullable]
    public DateTime? ContractEndDateTime
    {
        get => _contractEndDateTime;
        set
        {
            _contractEndDateTime = value;
            ChangedProperties.Add(nameof(ContractEndDateTime));
        }
    }

    public MultiValueStringAttribute[] JobRoles
    {
        get => _jobRoles;
        set
        {
            _jobRoles = value;
            ChangedProperties.Add(nameof(JobRoles));
        }
    }

    public MultiValueStringAttribute[] OrganizationalDepartments
    {
        get => _organizationalDepartments;
        set
        {
            _organizationalDepartments = value;
            ChangedProperties.Add(nameof(OrganizationalDepartments));
        }
    }

    [Nullable]
    public string? PayrollNumber
    {
        get => _payrollNumber;
        set
        {
            _payrollNumber = value;
            ChangedProperties.Add(nameof(PayrollNumber));
        }
    }

    [Nullable]
    public string? Responsibilities
    {
        get => _responsibilities;
        set
        {
            _responsibilities = value;
            ChangedProperties.Add(nameof(Responsibilities));
        }
    }

    [Nullable]
    public string? TaxNumber
    {
        get => _taxNumber;
        set
        {
            _taxNumber = value;
            ChangedProperties.Add(nameof(TaxNumber));
        }
    }

    [Nullable]
    public DateTime? ContractStartDateTime
    {
        get => _contractStartDateTime;
        set
        {
            _contractStartDateTime = value;
            ChangedProperties.Add(nameof(ContractStartDateTime));
        }
    }

    public Project Projects
    {
        get => _projects;
        set
        {
            _projects = value;
            ChangedProperties.Add(nameof(Projects));
        }
    }

    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add(nameof(ConcurrencyToken));
        }
    }

    public Dictionary<string, object> DynamicProperties { get; set; } = new();

    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();

    /// <summary>
    ///     Tracks the properties that have been changed on this contract. By default this contains no items, but as members
    ///     are added/removed they are marked changed and then will get serialized in subsequent request
    /// </summary>
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
