#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanlalor.Priverio.Ui {

  #region Messages
  public sealed partial class ReportsResponse : pb::IMessage<ReportsResponse>
      , pb::IBufferMessage
  {
    #region Nested types
    /// <summary>Container for nested types declared in the ReportsResponse message type.</summary>
    public static partial class Types {
      #region Nested message types
      /// <summary>Message corresponding with a sync error.</summary>
      public sealed partial class ReportSyncError : pb::IMessage<ReportSyncError>
          , pb::IBufferMessage
      {
        #region Nested types
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static partial class Types {
          /// <summary>
          /// Error kinds keyed by their wire number; zero is the value any unset enum field of this
          /// type reads as.
          /// </summary>
          public enum SyncErrorType {
            /// <summary>
            ///not set
            /// </summary>
            [pbr::OriginalName("SYNCERROR_UNSPECIFIED")] SyncerrorUnspecified = 0,
            /// <summary>
            /// Each OriginalName attribute keeps the schema spelling of the value beside its C#
            /// member name.
            /// </summary>
            [pbr::OriginalName("SYNCERROR_GENERIC")] SyncerrorGeneric = 1,
            [pbr::OriginalName("SYNCERROR_LOCKED")] SyncerrorLocked = 2,
            [pbr::OriginalName("SYNCERROR_FORBIDDEN")] SyncerrorForbidden = 3,
          }
        }
        #endregion
      }

      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed partial class ReportSyncErrorResolved : pb::IMessage<ReportSyncErrorResolved>
          , pb::IBufferMessage
      {
        /// <summary>
        /// One shared parser for all parses; its factory hands out a fresh empty instance, which
        /// the parse then fills through InternalMergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<ReportSyncErrorResolved> _parser = new pb::MessageParser<ReportSyncErrorResolved>(() => new ReportSyncErrorResolved());
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in, which is why every use below
        /// checks for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>
        /// Entry point for parsing this message from bytes or streams through the shared _parser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<ReportSyncErrorResolved> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Position 2 in the parent's nested message list; this index has to follow the
          // declaration order in the schema descriptor, or reflection and JSON formatting would
          // describe a different message.
          get { return global::Lanlalor.Priverio.Ui.ReportsResponse.Descriptor.NestedTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          // Explicit interface member so callers holding only an IMessage reach the same static
          // descriptor.
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ReportSyncErrorResolved() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ReportSyncErrorResolved(ReportSyncErrorResolved other) : this() {
          // Strings are immutable, so copying the reference gives an independent clone; only the
          // unknown field set needs its own copy.
          errorId_ = other.errorId_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ReportSyncErrorResolved Clone() {
          // Goes through the copy constructor, so later changes to the clone never reach this
          // instance.
          return new ReportSyncErrorResolved(this);
        }

        /// <summary>Field number for the "error_id" field.</summary>
        public const int ErrorIdFieldNumber = 1;
        /// <summary>
        /// The empty string doubles as "not set": it is never written, hashed or merged in.
        /// </summary>
        private string errorId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ErrorId {
          get { return errorId_; }
          set {
            // CheckNotNull throws ArgumentNullException for null, so the field is never null and
            // the Length checks elsewhere need no null guard.
            errorId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          // The as cast yields null for any other type, so the typed overload answers false for
          // it.
          return Equals(other as ReportSyncErrorResolved);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ReportSyncErrorResolved other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // String inequality here compares contents ordinally, not references.
          if (ErrorId != other.ErrorId) return false;
          // Unknown fields take part as well, so two messages with equal ErrorId but different
          // unread data compare unequal; the static Equals treats two null sets as equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // A default-valued field adds nothing, mirroring that it is not on the wire; an empty
          // ErrorId with no unknown fields hashes to 1.
          if (ErrorId.Length != 0) hash ^= ErrorId.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // WriteRawMessage calls back into InternalWriteTo below.
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (ErrorId.Length != 0) {
            // Tag 10 is field 1 shifted left three bits (8) plus wire type 2 for length-delimited
            // data.
            output.WriteRawTag(10);
            output.WriteString(ErrorId);
          }
          if (_unknownFields != null) {
            // Unread fields are written after the known ones, so data this code does not
            // understand still reaches the next reader.
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (ErrorId.Length != 0) {
            // One tag byte plus the length prefix and the UTF-8 bytes; for an ErrorId of "abc"
            // that is 1 + 1 + 3 = 5. This has to test the same condition as InternalWriteTo, or
            // the size and the bytes written would disagree.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorId);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(ReportSyncErrorResolved other) {
          // A null source is treated as an empty message rather than an error.
          if (other == null) {
            return;
          }
          // Only a non-empty value overwrites, so merging can set ErrorId but can never clear it
          // back to empty.
          if (other.ErrorId.Length != 0) {
            ErrorId = other.ErrorId;
          }
          // Unknown fields from the source are added to this instance's set, creating it if it was
          // null.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          // ReadRawMessage calls back into InternalMergeFrom below.
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop; a field that appears
          // twice keeps the last value read.
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          // Cases match whole tags, so field 1 arriving with a different wire type (for example
          // tag 8, a varint) falls to default and is kept as unknown instead of being read as
          // ErrorId.
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                // ReadString reads the length prefix, then decodes that many bytes as UTF-8.
                ErrorId = input.ReadString();
                break;
              }
            }
          }
        }
      }

      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed partial class ReportSyncConflict : pb::IMessage<ReportSyncConflict>
          , pb::IBufferMessage
      {
        /// <summary>
        /// Shared parser; each parse starts from a fresh empty instance built by the factory and
        /// fills it through InternalMergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<ReportSyncConflict> _parser = new pb::MessageParser<ReportSyncConflict>(() => new ReportSyncConflict());
        /// <summary>
        /// Null until an unrecognised tag arrives; all uses below guard against null.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<ReportSyncConflict> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Position 3 in the parent's nested message list; it has to follow the schema's
          // declaration order or the descriptor would belong to another message.
          get { return global::Lanlalor.Priverio.Ui.ReportsResponse.Descriptor.NestedTypes[3]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          // Lets callers holding only an IMessage reach the static descriptor.
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ReportSyncConflict() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ReportSyncConflict(ReportSyncConflict other) : this() {
          // Every field is a string or an enum, so plain assignment yields an independent copy;
          // only the unknown field set is cloned separately.
          conflictId_ = other.conflictId_;
          endpointId_ = other.endpointId_;
          localId_ = other.localId_;
          localNodeType_ = other.localNodeType_;
          remoteId_ = other.remoteId_;
          remoteNodeType_ = other.remoteNodeType_;
          cloudBasePath_ = other.cloudBasePath_;
          cloudResolvedPath_ = other.cloudResolvedPath_;
          cloudConflictingPath_ = other.cloudConflictingPath_;
          systemBasePath_ = other.systemBasePath_;
          systemResolvedPath_ = other.systemResolvedPath_;
          systemConflictingPath_ = other.systemConflictingPath_;
          conflict_ = other.conflict_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ReportSyncConflict Clone() {
          // Uses the copy constructor, so the clone and this instance can be changed
          // independently.
          return new ReportSyncConflict(this);
        }

        /// <summary>Field number for the "conflict_id" field.</summary>
        public const int ConflictIdFieldNumber = 1;
        /// <summary>
        /// As with every string field in this message, the empty string means "not set" and is
        /// skipped on write, hash and merge.
        /// </summary>
        private string conflictId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ConflictId {
          get { return conflictId_; }
          set {
            // CheckNotNull throws on null, keeping each string field non-null for the Length
            // checks below.
            conflictId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "endpoint_id" field.</summary>
        public const int EndpointIdFieldNumber = 2;
        private string endpointId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string EndpointId {
          get { return endpointId_; }
          set {
            endpointId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "local_id" field.</summary>
        public const int LocalIdFieldNumber = 3;
        private string localId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string LocalId {
          get { return localId_; }
          set {
            localId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "local_node_type" field.</summary>
        public const int LocalNodeTypeFieldNumber = 4;
        /// <summary>
        /// Enum fields start at NodeUnspecified, the zero value, which counts as "not set"
        /// everywhere below.
        /// </summary>
        private global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType localNodeType_ = global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType LocalNodeType {
          get { return localNodeType_; }
          set {
            // Enum setters have no check: any int value, including one with no declared member, is
            // stored as is.
            localNodeType_ = value;
          }
        }

        /// <summary>Field number for the "remote_id" field.</summary>
        public const int RemoteIdFieldNumber = 5;
        private string remoteId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string RemoteId {
          get { return remoteId_; }
          set {
            remoteId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "remote_node_type" field.</summary>
        public const int RemoteNodeTypeFieldNumber = 6;
        private global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType remoteNodeType_ = global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType RemoteNodeType {
          get { return remoteNodeType_; }
          set {
            remoteNodeType_ = value;
          }
        }

        /// <summary>Field number for the "cloud_base_path" field.</summary>
        public const int CloudBasePathFieldNumber = 7;
        private string cloudBasePath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string CloudBasePath {
          get { return cloudBasePath_; }
          set {
            cloudBasePath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "cloud_resolved_path" field.</summary>
        public const int CloudResolvedPathFieldNumber = 8;
        private string cloudResolvedPath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string CloudResolvedPath {
          get { return cloudResolvedPath_; }
          set {
            cloudResolvedPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "cloud_conflicting_path" field.</summary>
        public const int CloudConflictingPathFieldNumber = 9;
        private string cloudConflictingPath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string CloudConflictingPath {
          get { return cloudConflictingPath_; }
          set {
            cloudConflictingPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "system_base_path" field.</summary>
        public const int SystemBasePathFieldNumber = 10;
        private string systemBasePath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string SystemBasePath {
          get { return systemBasePath_; }
          set {
            systemBasePath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "system_resolved_path" field.</summary>
        public const int SystemResolvedPathFieldNumber = 11;
        private string systemResolvedPath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string SystemResolvedPath {
          get { return systemResolvedPath_; }
          set {
            systemResolvedPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "system_conflicting_path" field.</summary>
        public const int SystemConflictingPathFieldNumber = 12;
        private string systemConflictingPath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string SystemConflictingPath {
          get { return systemConflictingPath_; }
          set {
            systemConflictingPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "conflict" field.</summary>
        public const int ConflictFieldNumber = 13;
        /// <summary>
        /// Starts at the zero member Unspecified, which is never written and never overwrites on
        /// merge.
        /// </summary>
        private global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict.Types.SyncConflictType conflict_ = global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict.Types.SyncConflictType.Unspecified;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict.Types.SyncConflictType Conflict {
          get { return conflict_; }
          set {
            conflict_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          // A non-ReportSyncConflict argument becomes null through the as cast and compares
          // unequal.
          return Equals(other as ReportSyncConflict);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ReportSyncConflict other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Fields are compared in field-number order, returning at the first difference; strings
          // compare by content.
          if (ConflictId != other.ConflictId) return false;
          if (EndpointId != other.EndpointId) return false;
          if (LocalId != other.LocalId) return false;
          if (LocalNodeType != other.LocalNodeType) return false;
          if (RemoteId != other.RemoteId) return false;
          if (RemoteNodeType != other.RemoteNodeType) return false;
          if (CloudBasePath != other.CloudBasePath) return false;
          if (CloudResolvedPath != other.CloudResolvedPath) return false;
          if (CloudConflictingPath != other.CloudConflictingPath) return false;
          if (SystemBasePath != other.SystemBasePath) return false;
          if (SystemResolvedPath != other.SystemResolvedPath) return false;
          if (SystemConflictingPath != other.SystemConflictingPath) return false;
          if (Conflict != other.Conflict) return false;
          // Unread data is part of equality, so messages that differ only in unknown fields are
          // unequal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Each non-default field is XORed into a seed of 1; a message with every field at its
          // default and no unknown fields hashes to 1.
          if (ConflictId.Length != 0) hash ^= ConflictId.GetHashCode();
          if (EndpointId.Length != 0) hash ^= EndpointId.GetHashCode();
          if (LocalId.Length != 0) hash ^= LocalId.GetHashCode();
          // An enum contributes only when it is not the zero member, matching how it is skipped on
          // the wire.
          if (LocalNodeType != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified) hash ^= LocalNodeType.GetHashCode();
          if (RemoteId.Length != 0) hash ^= RemoteId.GetHashCode();
          if (RemoteNodeType != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified) hash ^= RemoteNodeType.GetHashCode();
          if (CloudBasePath.Length != 0) hash ^= CloudBasePath.GetHashCode();
          if (CloudResolvedPath.Length != 0) hash ^= CloudResolvedPath.GetHashCode();
          if (CloudConflictingPath.Length != 0) hash ^= CloudConflictingPath.GetHashCode();
          if (SystemBasePath.Length != 0) hash ^= SystemBasePath.GetHashCode();
          if (SystemResolvedPath.Length != 0) hash ^= SystemResolvedPath.GetHashCode();
          if (SystemConflictingPath.Length != 0) hash ^= SystemConflictingPath.GetHashCode();
          if (Conflict != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict.Types.SyncConflictType.Unspecified) hash ^= Conflict.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          // Gives a JSON-like rendering of the set fields, used by the DebuggerDisplay attribute
          // on the class.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // WriteRawMessage calls back into InternalWriteTo below.
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Fields go out in ascending field-number order, each after a one-byte tag of (number <<
          // 3) | wire type: strings use type 2 (10, 18, 26, 42 and so on) and enums type 0 (32,
          // 48, 104).
          if (ConflictId.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(ConflictId);
          }
          if (EndpointId.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(EndpointId);
          }
          if (LocalId.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(LocalId);
          }
          if (LocalNodeType != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified) {
            output.WriteRawTag(32);
            // The enum is written as its numeric value in varint form; a value below 128 takes one
            // byte, and a negative one takes ten.
            output.WriteEnum((int) LocalNodeType);
          }
          if (RemoteId.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(RemoteId);
          }
          if (RemoteNodeType != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified) {
            output.WriteRawTag(48);
            output.WriteEnum((int) RemoteNodeType);
          }
          if (CloudBasePath.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(CloudBasePath);
          }
          if (CloudResolvedPath.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(CloudResolvedPath);
          }
          if (CloudConflictingPath.Length != 0) {
            output.WriteRawTag(74);
            output.WriteString(CloudConflictingPath);
          }
          if (SystemBasePath.Length != 0) {
            output.WriteRawTag(82);
            output.WriteString(SystemBasePath);
          }
          if (SystemResolvedPath.Length != 0) {
            output.WriteRawTag(90);
            output.WriteString(SystemResolvedPath);
          }
          if (SystemConflictingPath.Length != 0) {
            output.WriteRawTag(98);
            output.WriteString(SystemConflictingPath);
          }
          if (Conflict != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict.Types.SyncConflictType.Unspecified) {
            // Field 13 gives 13 × 8 + 0 = 104, still below 128, so this tag also stays one byte.
            output.WriteRawTag(104);
            output.WriteEnum((int) Conflict);
          }
          if (_unknownFields != null) {
            // Unknown fields follow the known ones so data this code cannot read is passed on
            // unchanged.
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (ConflictId.Length != 0) {
            // Every term begins with 1 for the tag byte, which holds because all thirteen field
            // numbers are 15 or less; a field numbered 16 or more would need a two-byte tag here.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ConflictId);
          }
          if (EndpointId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(EndpointId);
          }
          if (LocalId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(LocalId);
          }
          if (LocalNodeType != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified) {
            // ComputeEnumSize is the varint length of the value; a LocalNodeType of 2 adds 1 + 1 =
            // 2 bytes.
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) LocalNodeType);
          }
          if (RemoteId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(RemoteId);
          }
          if (RemoteNodeType != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RemoteNodeType);
          }
          if (CloudBasePath.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CloudBasePath);
          }
          if (CloudResolvedPath.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CloudResolvedPath);
          }
          if (CloudConflictingPath.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CloudConflictingPath);
          }
          if (SystemBasePath.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SystemBasePath);
          }
          if (SystemResolvedPath.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SystemResolvedPath);
          }
          if (SystemConflictingPath.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SystemConflictingPath);
          }
          if (Conflict != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict.Types.SyncConflictType.Unspecified) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Conflict);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          // Each condition above mirrors one in InternalWriteTo; if the two drift apart, the
          // computed size no longer matches the bytes written.
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(ReportSyncConflict other) {
          // Merging from null leaves this instance unchanged.
          if (other == null) {
            return;
          }
          // Each non-default source value overwrites and each default leaves the current value;
          // merging a conflict with only RemoteId set changes only RemoteId, and no field can be
          // cleared this way.
          if (other.ConflictId.Length != 0) {
            ConflictId = other.ConflictId;
          }
          if (other.EndpointId.Length != 0) {
            EndpointId = other.EndpointId;
          }
          if (other.LocalId.Length != 0) {
            LocalId = other.LocalId;
          }
          if (other.LocalNodeType != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified) {
            LocalNodeType = other.LocalNodeType;
          }
          if (other.RemoteId.Length != 0) {
            RemoteId = other.RemoteId;
          }
          if (other.RemoteNodeType != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType.NodeUnspecified) {
            RemoteNodeType = other.RemoteNodeType;
          }
          if (other.CloudBasePath.Length != 0) {
            CloudBasePath = other.CloudBasePath;
          }
          if (other.CloudResolvedPath.Length != 0) {
            CloudResolvedPath = other.CloudResolvedPath;
          }
          if (other.CloudConflictingPath.Length != 0) {
            CloudConflictingPath = other.CloudConflictingPath;
          }
          if (other.SystemBasePath.Length != 0) {
            SystemBasePath = other.SystemBasePath;
          }
          if (other.SystemResolvedPath.Length != 0) {
            SystemResolvedPath = other.SystemResolvedPath;
          }
          if (other.SystemConflictingPath.Length != 0) {
            SystemConflictingPath = other.SystemConflictingPath;
          }
          if (other.Conflict != global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict.Types.SyncConflictType.Unspecified) {
            Conflict = other.Conflict;
          }
          // Unknown fields from the source are added to this instance's set, creating the set if
          // needed.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          // ReadRawMessage calls back into InternalMergeFrom below.
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // A tag of 0 marks the end of input; repeated occurrences of a field leave the last
          // value read.
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          // Cases match whole tags, so a known field number with an unexpected wire type falls to
          // default and is stored as unknown.
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                ConflictId = input.ReadString();
                break;
              }
              case 18: {
                EndpointId = input.ReadString();
                break;
              }
              case 26: {
                LocalId = input.ReadString();
                break;
              }
              case 32: {
                // The cast accepts any int, so an enum number with no NodeType member is kept as a
                // numeric value and written back out unchanged.
                LocalNodeType = (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType) input.ReadEnum();
                break;
              }
              case 42: {
                RemoteId = input.ReadString();
                break;
              }
              case 48: {
                // Same handling as the local node type: any number read is kept, whether or not
                // NodeType declares it.
                RemoteNodeType = (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.NodeType) input.ReadEnum();
                break;
              }
              case 58: {
                CloudBasePath = input.ReadString();
                break;
              }
              case 66: {
                CloudResolvedPath = input.ReadString();
                break;
              }
              case 74: {
                CloudConflictingPath = input.ReadString();
                break;
              }
              case 82: {
                SystemBasePath = input.ReadString();
                break;
              }
              case 90: {
                SystemResolvedPath = input.ReadString();
                break;
              }
              case 98: {
                SystemConflictingPath = input.ReadString();
                break;
              }
              case 104: {
                // As with the node types, a conflict number without a declared member is stored as
                // its raw numeric value.
                Conflict = (global::Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict.Types.SyncConflictType) input.ReadEnum();
                break;
              }
            }
          }
        }
      }
      #endregion
    }
    #endregion
  }
  #endregion
}
#endregion Designer generated code
