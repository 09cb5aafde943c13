/*
 * Converts a received policy into a telemetry model, using defaults wherever a value is null.
 * MappingGroup calls this only when the policy's PolicyData.Data exists.
 */
using PRIVERIO.Client.CommonServices.Enums;
using BriteNex.Client.Models;
using System;

namespace PRIVERIO.Client.CommonServices.Models
{
    public class TelemetryPolicy
    {
        public Guid Id { get; set; } = Guid.Empty;
        public string Name { get; set; } = string.Empty;
        public bool IsDefault { get; set; }
        public PriverioPolicyType Type { get; set; } = PriverioPolicyType.Telemetry;
        public PolicyData<TelemetryPolicyProperties> PolicyData { get; set; } = new();

        public TelemetryPolicy()
        {
            
        }

        public TelemetryPolicy(PriverioPolicy policy)
        {
            Id = policy?.Id ?? Guid.Empty;
            Name = policy?.Name ?? string.Empty;
            IsDefault = policy?.IsDefault ?? false;
            Type = BifrostMarshalling.Marshal(policy?.Type);
            PolicyData.ModelType = policy?.PolicyData.ModelType.ToString() ?? string.Empty;

            // The dynamic data is reinterpreted as PriverioTelemetryPolicy through As, and the
            // fields below are read from it.
            var dynamicData = policy?.PolicyData.Data.As<PriverioTelemetryPolicy>();

            PolicyData.Data.IsTelemetryEnabled = dynamicData?.IsTelemetryEnabled ?? false;
            PolicyData.Data.TelemetryUrl = dynamicData?.TelemetryUrl ?? string.Empty;
            // Null values fall back to 500 and 300; for example, when dynamicData is null,
            // BatchSize is 500 and ReportingPeriod is 300.
            PolicyData.Data.BatchSize = dynamicData?.BatchSize ?? 500;
            PolicyData.Data.ReportingPeriod = dynamicData?.ReportingPeriod ?? 300;
        }

    }

    public class TelemetryPolicyProperties 
    {
        public bool IsTelemetryEnabled { get; set; }
        public string TelemetryUrl { get; set; } = string.Empty;
        /// <summary>
        /// A default-constructed policy leaves this at 0, unlike the converting constructor's
        /// fallback of 500.
        /// </summary>
        public int BatchSize { get; set; }
        public int ReportingPeriod { get; set; }
    }
}
