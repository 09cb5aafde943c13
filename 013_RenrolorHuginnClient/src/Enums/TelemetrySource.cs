using System.CodeDom.Compiler;

namespace Renrolor.Huginn.Client.Enums;

/// <summary>
/// Source of a telemetry event. No code names a value of it; <see cref="Models.TelemetryEventV1.TelemetrySource"/>
/// is left unset (null) by every caller.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public enum TelemetrySource
{
}
