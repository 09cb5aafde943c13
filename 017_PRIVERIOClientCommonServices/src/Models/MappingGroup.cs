/*
 * Turns a fetched mapping-groups response into local MappingGroup models and writes them out as
 * indented JSON. The MappingGroups constructor keeps the raw groups and builds one MappingGroup
 * per non-null entry. Every group gets the same per-drive-type settings dictionary, which it
 * passes on to each Drive it creates. MappingGroup copies the group fields, turns null policy ids
 * into Guid.Empty, and wraps each nested policy in its local model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using BriteNex.Client.Models.Responses;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.CommonServices.Helpers;
using BifrostMappingGroup = BriteNex.Client.Models.MappingGroup;

namespace PRIVERIO.Client.CommonServices.Models
{
    using System;
    using System.Collections.Generic;

    public class MappingGroups
    {
        /// <summary>
        /// Only Value is serialized by GetPolicyJson; this raw list stays internal to the object.
        /// </summary>
        [JsonIgnore]
        private List<BifrostMappingGroup> _bifrostPolicy;

        public List<MappingGroup> Value { get; set; } = new();

        public MappingGroups(MappingGroupsGetAllResponse collection, Dictionary<PriverioDriveType, AdditionalDriveProperties> allDrivesAdditionalSettings)
        {
            // Null entries are dropped here and in Value below.
            _bifrostPolicy = collection?.Value.Where(x => x != null).ToList();
            // A null collection leaves Value null rather than empty.
            Value = collection?.Value.Where(x => x != null).Select(x => new MappingGroup(x, allDrivesAdditionalSettings)).ToList();
        }

        /// <summary>
        /// Leaves Value as the empty list from its initializer, whereas the converting constructor
        /// given a null collection leaves it null.
        /// </summary>
        public MappingGroups()
        {

        }

        public string GetPolicyJson()
        {
            // The options are built on every call; JsonStringEnumConverter writes each enum as its
            // member name instead of its number.
            var options = new System.Text.Json.JsonSerializerOptions
            {
                WriteIndented = true,
                Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() },
            };

            // A null Value produces the JSON text null, not an empty array.
            return System.Text.Json.JsonSerializer.Serialize(Value, options);
        }
    }

    public class MappingGroup
    {
        public bool IsDefault { get; set; }
        public Guid ApplicationId { get; set; } = Guid.Empty;
        public Guid ApplicationTypeId { get; set; } = Guid.Empty;
        public Guid TenancyId { get; set; } = Guid.Empty;
        public Guid Id { get; set; } = Guid.Empty;
        public string Name { get; set; } = string.Empty;
        public Guid BandwidthPolicyId { get; set; } = Guid.Empty;
        public Guid CleanupPolicyId { get; set; } = Guid.Empty;
        public Guid DriveCollaborationPolicyId { get; set; } = Guid.Empty;
        public Guid TelemetryPolicyId { get; set; } = Guid.Empty;
        public List<Drive> Drives { get; set; } = new();
        public BandwidthPolicy BandwidthPolicy { get; set; }
        public CleanupPolicy CleanupPolicy { get; set; }
        public DriveCollaborationPolicy DriveCollaborationPolicy { get; set; }
        public TelemetryPolicy TelemetryPolicy { get; set; }
        public bool HasAutoAssignedDriveLetters { get; set; }
        public MappingGroup()
        {
            
        }

        /// <summary>
        /// BandwidthPolicy is always constructed from the source value as it is. The other three
        /// policies are set only when their source exists; for collaboration and telemetry, its
        /// PolicyData.Data must also exist.
        /// </summary>
        public MappingGroup(BifrostMappingGroup group, Dictionary<PriverioDriveType, AdditionalDriveProperties> allDrivesAdditionalSettings)
        {
            Id = group.Id;
            Name = group.Name;
            IsDefault = group.IsDefault;
            ApplicationId = group.ApplicationId;
            ApplicationTypeId = group.ApplicationTypeId;
            TenancyId = group.TenancyId;
            HasAutoAssignedDriveLetters = group.HasAutoAssignedDriveLetters;
            // A null source id becomes Guid.Empty. For example, a group with no bandwidth policy
            // id yields BandwidthPolicyId == Guid.Empty.
            BandwidthPolicyId = group.BandwidthPolicyId ?? Guid.Empty;
            BandwidthPolicy = new BandwidthPolicy(group.BandwidthPolicy);
            DriveCollaborationPolicyId = group.DriveCollaborationPolicyId ?? Guid.Empty;
            // The whole chain is checked, so a policy that is present but has no data leaves
            // DriveCollaborationPolicy null.
            if (group.DriveCollaborationPolicy?.PolicyData?.Data is { })
            {
                DriveCollaborationPolicy = new DriveCollaborationPolicy(group.DriveCollaborationPolicy);
            }
            CleanupPolicyId = group.CleanupPolicyId ?? Guid.Empty;
            // Unlike the neighbouring checks, this tests only the policy object and not its data.
            if (group.CleanupPolicy is { })
            {
                CleanupPolicy = new CleanupPolicy(group.CleanupPolicy);
            }
            TelemetryPolicyId = group.TelemetryPolicyId ?? Guid.Empty;
            if (group.TelemetryPolicy?.PolicyData?.Data is { })
            {
                TelemetryPolicy = new TelemetryPolicy(group.TelemetryPolicy);
            }

            // Drives are appended to the initializer's empty list in source order, and each one
            // receives the full settings dictionary.
            foreach (var drive in group.Drives)
            {
                Drives.Add(new Drive(drive, allDrivesAdditionalSettings));
            }
        }
    }
}
