/*
 * Declares three enums nested in the partial ReportsResponse message: the case selector that tells
 * which report in its oneof is set, the category of an HTTP telemetry event, and a node kind that
 * separates files from directories. Each enum travels on the wire as its integer value, so
 * existing numbers must keep their values.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanlalor.Priverio.Ui {

  public sealed partial class ReportsResponse : pb::IMessage<ReportsResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Values follow the field numbers of the oneof members, as Google.Protobuf numbers oneof
    /// cases, so gaps such as 2, 5 and 6 are expected. None means that no member is set.
    /// </summary>
    public enum ReportOneofCase {
      None = 0,
      Status = 1,
      Error = 3,
      ErrorResolved = 4,
      Activity = 7,
      SyncError = 8,
      SyncErrorResolved = 9,
      SyncConflict = 10,
      UploadSession = 11,
      HttpTelemetryEvent = 12,
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ReportsResponse message type.</summary>
    public static partial class Types {
      public sealed partial class ReportHttpTelemetryEvent : pb::IMessage<ReportHttpTelemetryEvent>
          , pb::IBufferMessage
      {
        /// <summary>Container for nested types declared in the ReportHttpTelemetryEvent message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static class Types {
          /// <summary>
          /// OriginalName records each value's schema name for JSON formatting and reflection.
          /// Unknown is 0, so a category that was never set reads as Unknown.
          /// </summary>
          [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching original .proto name")]
          public enum HttpTelemetryCategory {
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_UNKNOWN")] Unknown = 0,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_DELTA")] Delta = 1,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_FILECONTENTREAD")] Filecontentread = 2,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_FILECONTENTWRITE")] Filecontentwrite = 3,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_LISTITEMS")] Listitems = 4,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_ITEMMETADATAREAD")] Itemmetadataread = 5,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_ITEMMETADATAWRITE")] Itemmetadatawrite = 6,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_NODEOPERATION")] Nodeoperation = 7,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_SECURITY")] Security = 8,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_CANARY")] Canary = 9,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_CACHECONTENTREAD")] Cachecontentread = 10,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_CACHECONTENTWRITE")] Cachecontentwrite = 11,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_CACHENODEOPERATION")] Cachenodeoperation = 12,
            [pbr::OriginalName("HTTP_TELEMETRY_CATEGORY_SUBSCRIBERESOURCE")] Subscriberesource = 13,
          }

        }
      }

      /// <summary>
      /// NodeUnspecified is 0, so it is the value read back when no node type was written.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching original .proto name")]
      public enum NodeType {
        [pbr::OriginalName("NODE_UNSPECIFIED")] NodeUnspecified = 0,
        [pbr::OriginalName("NODE_FILE")] NodeFile = 1,
        [pbr::OriginalName("NODE_DIRECTORY")] NodeDirectory = 2,
      }

    }
    #endregion

  }
}

#endregion Designer generated code
