using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.Collections.Generic;
using BriteNex.OpenApi.Common;
using BriteNex.OpenApi.Common.Attributes;
using System.CodeDom.Compiler;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IDxContactHumanResourceAttributes : IContract
    {
        private string? _contractorID;
        private string? _costCentre;
        private string? _employeeID;
        private string? _employeeType;
        private DateTime? _endDateTime;
        private MultiValueStringAttribute[] _jobRoles = Array.Empty<MultiValueStringAttribute>();
        private MultiValueStringAttribute[] _organizationalDepartments = Array.Empty<MultiValueStringAttribute>();
        private string? _payrollNumber;
        private string? _responsibilities;
        private string? _taxNumber;
        private DateTime? _startDateTime;
        private Project _projects = new();
        private MultiValueGuidAttribute[] _managers = Array.Empty<MultiValueGuidAttribute>();
        private byte[] _concurrencyToken = Array.Empty<byte>();

        [Nullable]
        public string? ContractorID
        {
            get => _contractorID;
            set { _contractorID = value; ChangedProperties.Add(nameof(ContractorID)); }
        }

        [Nullable]
        public string? CostCentre
        {
            get => _costCentre;
            set { _costCentre = value; ChangedProperties.Add(nameof(CostCentre)); }
        }

        [Nullable]
        public string? EmployeeID
        {
            get => _employeeID;
            set { _employeeID = value; ChangedProperties.Add(nameof(EmployeeID)); }
        }

        [Nullable]
        public string? EmployeeType
        {
            get => _employeeType;
            set { _employeeType = value; ChangedProperties.Add(nameof(EmployeeType)); }
        }

        [Nullable]
        public DateTime? EndDateTime
        {
            get => _endDateTime;
            set { _endDateTime = value; ChangedProperties.Add(nameof(EndDateTime)); }
        }

        public MultiValueStringAttribute[] JobRoles
        {
            get => _jobRoles;
            set { _jobRoles = value; ChangedProperties.Add(nameof(JobRoles)); }
        }

        public MultiValueStringAttribute[] OrganizationalDepartments
        {
            get => _organizationalDepartments;
            set { _organizationalDepartments = value; ChangedProperties.Add(nameof(OrganizationalDepartments)); }
        }

        [Nullable]
        public string? PayrollNumber
        {
            get => _payrollNumber;
            set { _payrollNumber = value; ChangedProperties.Add(nameof(PayrollNumber)); }
        }

        [Nullable]
        public string? Responsibilities
        {
            get => _responsibilities;
            set { _responsibilities = value; ChangedProperties.Add(nameof(Responsibilities)); }
        }

        [Nullable]
        public string? TaxNumber
        {
            get => _taxNumber;
            set { _taxNumber = value; ChangedProperties.Add(nameof(TaxNumber)); }
        }

        [Nullable]
        public DateTime? StartDateTime
        {
            get => _startDateTime;
            set { _startDateTime = value; ChangedProperties.Add(nameof(StartDateTime)); }
        }

        public Project Projects
        {
            get => _projects;
            set { _projects = value; ChangedProperties.Add(nameof(Projects)); }
        }

        public MultiValueGuidAttribute[] Managers
        {
            get => _managers;
            set { _managers = value; ChangedProperties.Add(nameof(Managers)); }
        }

        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); }
        }

        public Dictionary<string, object?> DynamicProperties { get; set; } = new();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
