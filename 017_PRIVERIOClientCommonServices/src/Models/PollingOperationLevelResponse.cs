/*
 * Carries an operation level, a maximum lag time and whether notifications are enabled.
 */
using System;
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.CommonServices.Models
{
    public class PollingOperationLevelResponse
    {
        public OperationLevelEnum OperationLevel { get; set; }
        public TimeSpan MaxLagTime { get; set; }
        public bool HasNotificationsEnabled { get; set; }
    }
}
