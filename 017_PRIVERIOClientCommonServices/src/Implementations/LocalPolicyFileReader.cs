using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Generated.Config;
using PRIVERIO.Client.Common.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIO.Client.CommonServices.Implementations
{
    /// <summary>
    /// Class for reading local policy files on the machine. 
    /// </summary>
    public class LocalPolicyFileReader
    {
        /// <summary>
        /// Instance fields are set once in the constructor and never reassigned.
        /// </summary>
        private readonly ILog _log;
        private readonly IConfig _config;
        private readonly BifrostApiServiceHelper _bifrostApiServiceHelper;

        /// <summary>
        /// Creates an instance of LocalPolicyFileReader.
        /// </summary>
        /// <param name="log">Log object to use.</param>
        /// <param name="config">Configuration object to use.</param>
        /// <param name="applicationPaths">Object that holds the paths for PRIVERIO.</param>
        /// <param name="registryKeyHelper">Helper to access windows registry.</param>
        public LocalPolicyFileReader(ILog log, IConfig config, IApplicationPaths applicationPaths, IRegistryKeyHelper registryKeyHelper)
        {
            _log = log;
            _config = config;
            _bifrostApiServiceHelper = new BifrostApiServiceHelper(applicationPaths, registryKeyHelper);
        }

        /// <summary>
        /// Reads the startup policy file from the local machine.
        /// </summary>
        /// <param name="policyFilePath">Full file path and name to local policy file</param>
        /// <returns>Returns BifrostResult containing the startup policy read from the local file.</returns>
        public async Task<BifrostResult<StartupPolicy>> ReadLocalStartupPolicy(string policyFilePath)
        {
            // Any path containing ".." is rejected before touching the file system, and this
            // throws rather than returning a status. A null path throws here too, since Contains
            // is called on it.
            if (policyFilePath.Contains(".."))
            {
                throw new ArgumentException("Invalid file path");
            }

            // Status starts as success and is replaced only when the read or the parse fails.
            var status = BifrostStatus.Success;
            StartupPolicy policy = null;
            
            // A missing file gives NotFound with a null policy, not an exception.
            if (File.Exists(policyFilePath))
            {
                try
                {
                    _log.WriteDebug("Reading startup policy from local file {0}", null, nameof(ReadLocalStartupPolicy), policyFilePath);
                    var policyData = File.ReadAllText(policyFilePath);
                    (status, policy) = await ReadLocalStartupPolicyJson(policyData);
                }
                catch (Exception e)
                {
                    // Failures in reading the file itself end up here, while parse errors are
                    // already caught inside ReadLocalStartupPolicyJson. Both cases report
                    // MalformedResponse.
                    _log.WriteError("Local startup policy is invalid: {0}", null, nameof(ReadLocalStartupPolicy), e);
                    status = BifrostStatus.MalformedResponse;
                }
            }
            else
            {
                _log.WriteError("No startup policy available", null, nameof(ReadLocalStartupPolicy));
                status = BifrostStatus.NotFound;
            }

            return new BifrostResult<StartupPolicy>(status, policy);
        }

        /// <summary>
        /// Returns the status and the well formed policy from a JSON, if the JSON deserializer exception is thrown return policy as null
        /// </summary>
        /// <param name="policyJson">Json string from local saved file.</param>
        /// <returns>Returns the status and the startup policy read from the local file.</returns>
        private async Task<(BifrostStatus status, StartupPolicy policy)> ReadLocalStartupPolicyJson(string policyJson)
        {
            var status = BifrostStatus.Success;
            StartupPolicy policy = null;
            try
            {
                // Property names match regardless of case, and enums are read from their string
                // names through the converter.
                var options = new JsonSerializerOptions { PropertyNameCaseInsensitive=true };
                options.Converters.Add(new JsonStringEnumConverter());
                // A JSON literal null deserializes to a null policy while the status stays
                // Success, so callers must check the policy as well as the status.
                policy = JsonSerializer.Deserialize<StartupPolicy>(policyJson, options);
            }
            catch (Exception e)
            {
                _log.WriteError("Local policy is invalid: {0}", null, nameof(ReadLocalStartupPolicyJson), e);
                status = BifrostStatus.MalformedResponse;
            }

            return (status, policy);
        }

        /// <summary>
        /// Reads the mapping group file from the local machine.
        /// </summary>
        /// <param name="mappingGroupFilePath">Full file path and name to local mapping group file</param>
        /// <returns>Returns BifrostResult containing the mapping group read from the local file.</returns>
        public async Task<BifrostResult<MappingGroups>> ReadLocalMappingGroup(string mappingGroupFilePath)
        {
            // Same guard as for the startup policy: a path containing ".." throws instead of
            // returning a status.
            if (mappingGroupFilePath.Contains(".."))
            {
                throw new ArgumentException("Invalid file path");
            }

            var status = BifrostStatus.Success;
            MappingGroups mappingGroups = null;

            // A missing file gives NotFound with null groups.
            if (File.Exists(mappingGroupFilePath))
            {
                try
                {
                    _log.WriteDebug("Reading mapping group from local file {0}", null, nameof(ReadLocalMappingGroup), mappingGroupFilePath);
                    var mappingGroupData = File.ReadAllText(mappingGroupFilePath);
                    (status, mappingGroups) = await ReadLocalMappingGroupJson(mappingGroupData);
                }
                catch (Exception e)
                {
                    _log.WriteError("Local mapping group is invalid: {0}", null, nameof(ReadLocalMappingGroup), e);
                    status = BifrostStatus.MalformedResponse;
                }
            }
            else
            {
                _log.WriteError("No mapping group available", null, nameof(ReadLocalMappingGroup));
                status = BifrostStatus.NotFound;
            }

            return new BifrostResult<MappingGroups>(status, mappingGroups);
        }

        /// <summary>
        /// Returns the status and the well formed mapping group from a JSON, if the JSON deserializer exception is thrown return mapping group as null
        /// </summary>
        /// <param name="mappingGroupJson">Json string from local saved file.</param>
        /// <returns>Returns the status and the mapping group read from the local file.</returns>
        private async Task<(BifrostStatus status, MappingGroups mappingGroup)> ReadLocalMappingGroupJson(string mappingGroupJson)
        {
            var status = BifrostStatus.Success;
            MappingGroups mappingGroup = null;
            try
            {
                var options = new JsonSerializerOptions { PropertyNameCaseInsensitive=true };
                options.Converters.Add(new JsonStringEnumConverter());
                var parsedMappingGroup =
                    JsonSerializer.Deserialize<System.Collections.Generic.List<MappingGroup>>(mappingGroupJson, options);

                // Only a list with exactly one group is accepted. An empty list, two or more
                // groups, or null leaves the result null while the status stays Success.
                if (parsedMappingGroup != null && parsedMappingGroup.Count == 1)
                {
                    // The per-type extra properties are built once and reused for every drive in
                    // the group.
                    var additionalDrivePropertiesDictionary = _bifrostApiServiceHelper.GenerateAdditionalDriveProperties();

                    foreach (var drive in parsedMappingGroup[0].Drives)
                    {
                        // A drive type with no entry in the dictionary gets null, so
                        // ApplyDriveSettings has to cope with a null argument.
                        var additionalDriveProperties = additionalDrivePropertiesDictionary.ContainsKey(drive.DriveType) ? additionalDrivePropertiesDictionary[drive.DriveType] : null;
                        drive.ApplyDriveSettings(additionalDriveProperties);
                        // The literal text "null" is substituted only so the debug line shows the
                        // missing setting explicitly.
                        var driveSetting = drive.CloudDriveSetting != null ? drive.CloudDriveSetting : "null";
                        _log.WriteDebug("Drive: {0}; DriveType: {1}; CloudDriveSetting: {2}", null, nameof(ReadLocalMappingGroupJson), drive.DriveLetter, drive.DriveType.ToString(), driveSetting);
                    }

                    mappingGroup = new MappingGroups
                    {
                        Value = parsedMappingGroup
                    };
                }
            }
            catch (Exception e)
            {
                _log.WriteError("Local mapping group is invalid: {0}", null, nameof(ReadLocalMappingGroupJson), e);
                // Any failure, including null Drives or an error in ApplyDriveSettings, discards
                // the whole group as malformed.
                status = BifrostStatus.MalformedResponse;
            }

            return (status, mappingGroup);
        }
    }
}
