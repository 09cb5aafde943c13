/*
 * Declares a protobuf enum of log severities whose numbers rise with severity, from Trace at 1 to
 * Error at 5.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanlalor.Priverio.Ui {

  #region Enums
  /// <summary>LogLevel enum.</summary>
  public enum LogLevel {
    /// <summary>
    /// Zero is the unset default, so it sits below Trace and names no severity.
    /// </summary>
    [pbr::OriginalName("LOG_LEVEL_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("LOG_LEVEL_TRACE")] Trace = 1,
    [pbr::OriginalName("LOG_LEVEL_DEBUG")] Debug = 2,
    [pbr::OriginalName("LOG_LEVEL_INFO")] Info = 3,
    [pbr::OriginalName("LOG_LEVEL_WARNING")] Warning = 4,
    [pbr::OriginalName("LOG_LEVEL_ERROR")] Error = 5,
  }

  #endregion

}

#endregion Designer generated code
