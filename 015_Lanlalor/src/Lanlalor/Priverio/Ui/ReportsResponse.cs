/*
 * Holds at most one report out of nine kinds, kept as a single object plus a case marker. A nested
 * status report carries flags, a migration kind and a list of per-provider entries. Each typed
 * property reads through the case marker and returns null unless its kind is the active one, and
 * each setter replaces whatever was active before. Writing emits only the active member and then
 * any unknown fields kept from parsing. Parsing walks the tags and merges into the active member
 * when its field repeats, and equality, hashing, copying and merging all follow the same case
 * marker.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Lanlalor.Priverio.Ui {
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ReportsResponse : pb::IMessage<ReportsResponse>, pb::IBufferMessage {
    /// <summary>
    /// One parser shared by all callers. Its factory creates an empty instance for the library to
    /// fill from input, and the Parser property returns it.
    /// </summary>
    private static readonly pb::MessageParser<ReportsResponse> _parser = new pb::MessageParser<ReportsResponse>(() => new ReportsResponse());
    /// <summary>
    /// Holds fields read from input that match no known tag. It stays null until one is seen, and
    /// it counts in size, output, equality and hash, so such data survives a round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public static pb::MessageParser<ReportsResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position in the shared reflection descriptor, so this index has
      // to stay aligned with that descriptor's message order.
      get { return global::Lanlalor.Priverio.Ui.InterfaceLinkReflection.Descriptor.MessageTypes[30]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit interface form gives descriptor-based callers the same static descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// A new instance has no report selected; report_ starts as null and reportCase_ at its default
    /// value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public ReportsResponse() {
    }

    /// <summary>
    /// Makes a deep copy. Only the active member is cloned, so the copy shares no sub-message with
    /// the source. A source with no active kind yields a copy that has no report, and only the
    /// unknown fields are carried over.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public ReportsResponse(ReportsResponse other) : this() {
      switch (other.ReportCase) {
        case ReportOneofCase.Status:
          // No null check is needed before Clone: every setter pairs a non-null value with its
          // case and pairs null with None, so an active case always has a non-null object behind
          // it.
          Status = other.Status.Clone();
          break;
        case ReportOneofCase.Error:
          Error = other.Error.Clone();
          break;
        case ReportOneofCase.ErrorResolved:
          ErrorResolved = other.ErrorResolved.Clone();
          break;
        case ReportOneofCase.Activity:
          Activity = other.Activity.Clone();
          break;
        case ReportOneofCase.SyncError:
          SyncError = other.SyncError.Clone();
          break;
        case ReportOneofCase.SyncErrorResolved:
          SyncErrorResolved = other.SyncErrorResolved.Clone();
          break;
        case ReportOneofCase.SyncConflict:
          SyncConflict = other.SyncConflict.Clone();
          break;
        case ReportOneofCase.UploadSession:
          UploadSession = other.UploadSession.Clone();
          break;
        case ReportOneofCase.HttpTelemetryEvent:
          HttpTelemetryEvent = other.HttpTelemetryEvent.Clone();
          break;
      }

      // Unknown fields are copied as well, so a cloned message writes out the same unrecognised
      // data as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public ReportsResponse Clone() {
      // Delegates to the copy constructor, so the result is a deep copy.
      return new ReportsResponse(this);
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 1;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus Status {
      // Returns null rather than throwing when another kind, or none, is active. The cast runs
      // only after the case check, so report_ always has the matching type at that point.
      get { return reportCase_ == ReportOneofCase.Status ? (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus) report_ : null; }
      set {
        // Assigning a value replaces any other active kind. Assigning null clears the whole
        // report: setting Status to null while Error is active also drops Error.
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.Status;
      }
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 3;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportError Error {
      // Same pattern as Status. The getter is null unless Error is the active kind, and a non-null
      // assignment makes Error the only active kind.
      get { return reportCase_ == ReportOneofCase.Error ? (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportError) report_ : null; }
      set {
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.Error;
      }
    }

    /// <summary>Field number for the "error_resolved" field.</summary>
    public const int ErrorResolvedFieldNumber = 4;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportErrorResolved ErrorResolved {
      get { return reportCase_ == ReportOneofCase.ErrorResolved ? (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportErrorResolved) report_ : null; }
      set {
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.ErrorResolved;
      }
    }

    /// <summary>Field number for the "activity" field.</summary>
    public const int ActivityFieldNumber = 7;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportActivity Activity {
      get { return reportCase_ == ReportOneofCase.Activity ? (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportActivity) report_ : null; }
      set {
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.Activity;
      }
    }

    /// <summary>Field number for the "sync_error" field.</summary>
    public const int SyncErrorFieldNumber = 8;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncError SyncError {
      get { return reportCase_ == ReportOneofCase.SyncError ? (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncError) report_ : null; }
      set {
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.SyncError;
      }
    }

    /// <summary>Field number for the "sync_error_resolved" field.</summary>
    public const int SyncErrorResolvedFieldNumber = 9;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncErrorResolved SyncErrorResolved {
      get { return reportCase_ == ReportOneofCase.SyncErrorResolved ? (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncErrorResolved) report_ : null; }
      set {
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.SyncErrorResolved;
      }
    }

    /// <summary>Field number for the "sync_conflict" field.</summary>
    public const int SyncConflictFieldNumber = 10;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict SyncConflict {
      get { return reportCase_ == ReportOneofCase.SyncConflict ? (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict) report_ : null; }
      set {
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.SyncConflict;
      }
    }

    /// <summary>Field number for the "upload_session" field.</summary>
    public const int UploadSessionFieldNumber = 11;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportUploadSession UploadSession {
      get { return reportCase_ == ReportOneofCase.UploadSession ? (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportUploadSession) report_ : null; }
      set {
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.UploadSession;
      }
    }

    /// <summary>Field number for the "http_telemetry_event" field.</summary>
    public const int HttpTelemetryEventFieldNumber = 12;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportHttpTelemetryEvent HttpTelemetryEvent {
      get { return reportCase_ == ReportOneofCase.HttpTelemetryEvent ? (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportHttpTelemetryEvent) report_ : null; }
      set {
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.HttpTelemetryEvent;
      }
    }

    /// <summary>
    /// Holds the one active report of whichever kind. It is typed as object so any kind fits, and
    /// its runtime type matches reportCase_ because every write to one also writes the other.
    /// </summary>
    private object report_;
    /// <summary>
    /// Tells which property report_ belongs to. None goes together with a null report_.
    /// </summary>
    private ReportOneofCase reportCase_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReportOneofCase ReportCase {
      // Callers can switch on this value to find which property holds data, instead of testing
      // each property for null.
      get { return reportCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearReport() {
      // Resets both fields together. This is the same end state as assigning null to any of the
      // report properties.
      reportCase_ = ReportOneofCase.None;
      report_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // An argument of another type becomes null through the as-cast, so it compares unequal.
      return Equals(other as ReportsResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ReportsResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }

      if (ReferenceEquals(other, this)) {
        return true;
      }

      // Inactive kinds read as null through their getters, so each line compares real data only
      // for the active member. If the two messages hold different kinds, the first property where
      // one side is null and the other is not returns false.
      if (!object.Equals(Status, other.Status)) return false;
      if (!object.Equals(Error, other.Error)) return false;
      if (!object.Equals(ErrorResolved, other.ErrorResolved)) return false;
      if (!object.Equals(Activity, other.Activity)) return false;
      if (!object.Equals(SyncError, other.SyncError)) return false;
      if (!object.Equals(SyncErrorResolved, other.SyncErrorResolved)) return false;
      if (!object.Equals(SyncConflict, other.SyncConflict)) return false;
      if (!object.Equals(UploadSession, other.UploadSession)) return false;
      if (!object.Equals(HttpTelemetryEvent, other.HttpTelemetryEvent)) return false;
      if (ReportCase != other.ReportCase) return false;
      // The two-argument Equals here is the static object.Equals, which handles either side being
      // null. Unknown fields take part, so the same report with different unrecognised input
      // compares unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the active member's hash, the case value and the unknown fields.
      // Each line checks the case before calling the getter, so GetHashCode is never called on a
      // null inactive member.
      int hash = 1;
      if (reportCase_ == ReportOneofCase.Status) hash ^= Status.GetHashCode();
      if (reportCase_ == ReportOneofCase.Error) hash ^= Error.GetHashCode();
      if (reportCase_ == ReportOneofCase.ErrorResolved) hash ^= ErrorResolved.GetHashCode();
      if (reportCase_ == ReportOneofCase.Activity) hash ^= Activity.GetHashCode();
      if (reportCase_ == ReportOneofCase.SyncError) hash ^= SyncError.GetHashCode();
      if (reportCase_ == ReportOneofCase.SyncErrorResolved) hash ^= SyncErrorResolved.GetHashCode();
      if (reportCase_ == ReportOneofCase.SyncConflict) hash ^= SyncConflict.GetHashCode();
      if (reportCase_ == ReportOneofCase.UploadSession) hash ^= UploadSession.GetHashCode();
      if (reportCase_ == ReportOneofCase.HttpTelemetryEvent) hash ^= HttpTelemetryEvent.GetHashCode();
      // Mixing in the case value separates kinds whose payloads happen to hash alike.
      hash ^= (int) reportCase_;
      // This guard is needed because _unknownFields stays null until an unrecognised field is
      // parsed or merged.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON, which is also what the DebuggerDisplay attribute
      // on the class shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the buffer-based writing path, which reaches InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is (field number << 3) | 2, where wire type 2 means length-delimited. For Status
      // that is (1 << 3) | 2 = 10, and for Error it is (3 << 3) | 2 = 26. WriteMessage then writes
      // the length prefix and the sub-message bytes.
      if (reportCase_ == ReportOneofCase.Status) {
        output.WriteRawTag(10);
        output.WriteMessage(Status);
      }
      if (reportCase_ == ReportOneofCase.Error) {
        // These tag values must stay in step with the FieldNumber constants and with the cases in
        // InternalMergeFrom. A mismatch writes data that this type reads back as unknown fields.
        output.WriteRawTag(26);
        output.WriteMessage(Error);
      }
      if (reportCase_ == ReportOneofCase.ErrorResolved) {
        output.WriteRawTag(34);
        output.WriteMessage(ErrorResolved);
      }
      if (reportCase_ == ReportOneofCase.Activity) {
        output.WriteRawTag(58);
        output.WriteMessage(Activity);
      }
      if (reportCase_ == ReportOneofCase.SyncError) {
        output.WriteRawTag(66);
        output.WriteMessage(SyncError);
      }
      if (reportCase_ == ReportOneofCase.SyncErrorResolved) {
        output.WriteRawTag(74);
        output.WriteMessage(SyncErrorResolved);
      }
      if (reportCase_ == ReportOneofCase.SyncConflict) {
        output.WriteRawTag(82);
        output.WriteMessage(SyncConflict);
      }
      if (reportCase_ == ReportOneofCase.UploadSession) {
        output.WriteRawTag(90);
        output.WriteMessage(UploadSession);
      }
      if (reportCase_ == ReportOneofCase.HttpTelemetryEvent) {
        output.WriteRawTag(98);
        output.WriteMessage(HttpTelemetryEvent);
      }
      // Unknown fields are written after the known member, so re-serialising a parsed message
      // keeps them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // The result must equal the number of bytes InternalWriteTo produces, so a tag change there
      // needs a matching change here.
      int size = 0;
      if (reportCase_ == ReportOneofCase.Status) {
        // The 1 is the tag byte. Every field number here is at most 12, so (n << 3) | 2 stays
        // below 128 and fits in one varint byte; for field 12 it is 98. ComputeMessageSize adds
        // the length prefix and the body, so a 5-byte ReportStatus costs 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Status);
      }
      if (reportCase_ == ReportOneofCase.Error) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (reportCase_ == ReportOneofCase.ErrorResolved) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ErrorResolved);
      }
      if (reportCase_ == ReportOneofCase.Activity) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Activity);
      }
      if (reportCase_ == ReportOneofCase.SyncError) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SyncError);
      }
      if (reportCase_ == ReportOneofCase.SyncErrorResolved) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SyncErrorResolved);
      }
      if (reportCase_ == ReportOneofCase.SyncConflict) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SyncConflict);
      }
      if (reportCase_ == ReportOneofCase.UploadSession) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UploadSession);
      }
      if (reportCase_ == ReportOneofCase.HttpTelemetryEvent) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HttpTelemetryEvent);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ReportsResponse other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only the source's active kind is merged. If this message holds a different kind, that
      // getter returns null, so a new instance is assigned and the old kind is dropped. For
      // example, this has Error and other has Status, and the result holds only Status. A source
      // with no report leaves the current report untouched.
      switch (other.ReportCase) {
        case ReportOneofCase.Status:
          // When both sides hold Status, the existing object is kept and the source is merged into
          // it, instead of the object being replaced.
          if (Status == null) {
            Status = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus();
          }
          Status.MergeFrom(other.Status);
          break;
        case ReportOneofCase.Error:
          if (Error == null) {
            Error = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportError();
          }
          Error.MergeFrom(other.Error);
          break;
        case ReportOneofCase.ErrorResolved:
          if (ErrorResolved == null) {
            ErrorResolved = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportErrorResolved();
          }
          ErrorResolved.MergeFrom(other.ErrorResolved);
          break;
        case ReportOneofCase.Activity:
          if (Activity == null) {
            Activity = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportActivity();
          }
          Activity.MergeFrom(other.Activity);
          break;
        case ReportOneofCase.SyncError:
          if (SyncError == null) {
            SyncError = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncError();
          }
          SyncError.MergeFrom(other.SyncError);
          break;
        case ReportOneofCase.SyncErrorResolved:
          if (SyncErrorResolved == null) {
            SyncErrorResolved = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncErrorResolved();
          }
          SyncErrorResolved.MergeFrom(other.SyncErrorResolved);
          break;
        case ReportOneofCase.SyncConflict:
          if (SyncConflict == null) {
            SyncConflict = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict();
          }
          SyncConflict.MergeFrom(other.SyncConflict);
          break;
        case ReportOneofCase.UploadSession:
          if (UploadSession == null) {
            UploadSession = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportUploadSession();
          }
          UploadSession.MergeFrom(other.UploadSession);
          break;
        case ReportOneofCase.HttpTelemetryEvent:
          if (HttpTelemetryEvent == null) {
            HttpTelemetryEvent = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportHttpTelemetryEvent();
          }
          HttpTelemetryEvent.MergeFrom(other.HttpTelemetryEvent);
          break;
      }
      // Unknown fields from both sides are combined. This step runs even when the source has no
      // report.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads from the stream into this instance through InternalMergeFrom. Existing contents are
      // merged with, not cleared first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group, so returning here stops at the group's end and
      // leaves the rest of the input to the caller's reader.
      if ((tag & 7) == 4) {
        return;
      }
      switch(tag) {
          default:
            // Tags with no case below are stored, not dropped, so they can be written back out and
            // compared.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 10 is field 1 with the length-delimited wire type.
          case 10: {
            // The fresh builder is filled with the current Status first when Status is already
            // active, so repeated occurrences of field 1 merge. When another kind is active, the
            // builder starts empty and replaces that kind on assignment.
            global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus subBuilder = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus();
            if (reportCase_ == ReportOneofCase.Status) {
              subBuilder.MergeFrom(Status);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter also moves reportCase_ to Status.
            Status = subBuilder;
            break;
          }
          // Tag 26 is (3 << 3) | 2; the same merge-then-replace steps apply to each case below.
          case 26: {
            global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportError subBuilder = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportError();
            if (reportCase_ == ReportOneofCase.Error) {
              subBuilder.MergeFrom(Error);
            }
            input.ReadMessage(subBuilder);
            Error = subBuilder;
            break;
          }
          case 34: {
            global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportErrorResolved subBuilder = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportErrorResolved();
            if (reportCase_ == ReportOneofCase.ErrorResolved) {
              subBuilder.MergeFrom(ErrorResolved);
            }
            input.ReadMessage(subBuilder);
            ErrorResolved = subBuilder;
            break;
          }
          case 58: {
            global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportActivity subBuilder = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportActivity();
            if (reportCase_ == ReportOneofCase.Activity) {
              subBuilder.MergeFrom(Activity);
            }
            input.ReadMessage(subBuilder);
            Activity = subBuilder;
            break;
          }
          case 66: {
            global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncError subBuilder = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncError();
            if (reportCase_ == ReportOneofCase.SyncError) {
              subBuilder.MergeFrom(SyncError);
            }
            input.ReadMessage(subBuilder);
            SyncError = subBuilder;
            break;
          }
          case 74: {
            global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncErrorResolved subBuilder = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncErrorResolved();
            if (reportCase_ == ReportOneofCase.SyncErrorResolved) {
              subBuilder.MergeFrom(SyncErrorResolved);
            }
            input.ReadMessage(subBuilder);
            SyncErrorResolved = subBuilder;
            break;
          }
          case 82: {
            global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict subBuilder = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict();
            if (reportCase_ == ReportOneofCase.SyncConflict) {
              subBuilder.MergeFrom(SyncConflict);
            }
            input.ReadMessage(subBuilder);
            SyncConflict = subBuilder;
            break;
          }
          case 90: {
            global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportUploadSession subBuilder = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportUploadSession();
            if (reportCase_ == ReportOneofCase.UploadSession) {
              subBuilder.MergeFrom(UploadSession);
            }
            input.ReadMessage(subBuilder);
            UploadSession = subBuilder;
            break;
          }
          // Tag 98 is (12 << 3) | 2, the highest field number this message reads.
          case 98: {
            global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportHttpTelemetryEvent subBuilder = new global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportHttpTelemetryEvent();
            if (reportCase_ == ReportOneofCase.HttpTelemetryEvent) {
              subBuilder.MergeFrom(HttpTelemetryEvent);
            }
            input.ReadMessage(subBuilder);
            HttpTelemetryEvent = subBuilder;
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ReportsResponse message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static partial class Types {

      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed partial class ReportStatus : pb::IMessage<ReportStatus>, pb::IBufferMessage {
        /// <summary>
        /// Unrecognised fields of the nested status report, kept the same way as the outer
        /// message's.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public static pb::MessageParser<ReportStatus> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public static pbr::MessageDescriptor Descriptor {
          // Found as the first nested type under the outer message's descriptor, so it depends on
          // that descriptor's nesting order.
          get { return global::Lanlalor.Priverio.Ui.ReportsResponse.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public ReportStatus() {
        }

        /// <summary>
        /// Copies every flag and the migration value directly, since they are value types. The
        /// provider list is cloned, so adding to or removing from one list leaves the other
        /// unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public ReportStatus(ReportStatus other) : this() {
          shutdownRequested_ = other.shutdownRequested_;
          shutdownCompleted_ = other.shutdownCompleted_;
          isPaused_ = other.isPaused_;
          isSyncing_ = other.isSyncing_;
          databaseReady_ = other.databaseReady_;
          databaseMigrationType_ = other.databaseMigrationType_;
          providers_ = other.providers_.Clone();
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public ReportStatus Clone() {
          return new ReportStatus(this);
        }

        /// <summary>Field number for the "shutdown_requested" field.</summary>
        public const int ShutdownRequestedFieldNumber = 1;
        /// <summary>
        /// A plain flag with no checks on assignment; a new instance starts with false, like the
        /// other flags below.
        /// </summary>
        private bool shutdownRequested_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool ShutdownRequested {
          get { return shutdownRequested_; }
          set {
            shutdownRequested_ = value;
          }
        }

        /// <summary>Field number for the "shutdown_completed" field.</summary>
        public const int ShutdownCompletedFieldNumber = 2;
        private bool shutdownCompleted_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool ShutdownCompleted {
          get { return shutdownCompleted_; }
          set {
            shutdownCompleted_ = value;
          }
        }

        /// <summary>Field number for the "is_paused" field.</summary>
        public const int IsPausedFieldNumber = 3;
        private bool isPaused_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsPaused {
          get { return isPaused_; }
          set {
            isPaused_ = value;
          }
        }

        /// <summary>Field number for the "is_syncing" field.</summary>
        public const int IsSyncingFieldNumber = 4;
        private bool isSyncing_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsSyncing {
          get { return isSyncing_; }
          set {
            isSyncing_ = value;
          }
        }

        /// <summary>Field number for the "database_ready" field.</summary>
        public const int DatabaseReadyFieldNumber = 5;
        private bool databaseReady_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DatabaseReady {
          get { return databaseReady_; }
          set {
            databaseReady_ = value;
          }
        }

        /// <summary>Field number for the "database_migration_type" field.</summary>
        public const int DatabaseMigrationTypeFieldNumber = 6;
        /// <summary>
        /// Holds the enum value as assigned; the setter does no range check.
        /// </summary>
        private global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus.Types.DbMigrationType databaseMigrationType_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus.Types.DbMigrationType DatabaseMigrationType {
          get { return databaseMigrationType_; }
          set {
            databaseMigrationType_ = value;
          }
        }

        /// <summary>Field number for the "providers" field.</summary>
        public const int ProvidersFieldNumber = 7;
        /// <summary>
        /// Readonly and created with the instance, so Providers is never null. Callers change its
        /// contents in place, which is why the property has no setter.
        /// </summary>
        private readonly pbc::RepeatedField<global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus.Types.ProviderStatus> providers_ = new pbc::RepeatedField<global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus.Types.ProviderStatus>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus.Types.ProviderStatus> Providers {
          get { return providers_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          // An argument of another type becomes null through the as-cast and compares unequal.
          return Equals(other as ReportStatus);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ReportStatus other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }

          if (ReferenceEquals(other, this)) {
            return true;
          }

          // The six scalar fields are compared first, then the provider list, then the unknown
          // fields; any difference returns false at once.
          if (ShutdownRequested != other.ShutdownRequested) return false;
          if (ShutdownCompleted != other.ShutdownCompleted) return false;
          if (IsPaused != other.IsPaused) return false;
          if (IsSyncing != other.IsSyncing) return false;
          if (DatabaseReady != other.DatabaseReady) return false;
          if (DatabaseMigrationType != other.DatabaseMigrationType) return false;
          // The list comparison checks the count and each element in order, so the same providers
          // in a different order compare unequal.
          if(!providers_.Equals(other.providers_)) return false;
          // As in the outer Equals, the static object.Equals tolerates null on either side, and
          // unknown fields must match too.
          return Equals(_unknownFields, other._unknownFields);
        }
      }
    }
    #endregion
  }

}
