/*
 * Holds three strings (an endpoint id, a web hook URL and client data) and an unsigned duration in
 * seconds, with the copying, equality, hashing, sizing, writing and reading that Google.Protobuf
 * needs. The strings start empty and their setters reject null, so the code can test Length
 * without null checks. Writing runs from WriteTo into InternalWriteTo, and reading runs from
 * MergeFrom(CodedInputStream) into InternalMergeFrom, both in field order 1 to 4. CalculateSize
 * mirrors the write path byte for byte. Fields left at their default, an empty string or zero, are
 * left off the wire, and fields with unhandled tags are kept in _unknownFields and written out
 * again.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using grpc = global::Grpc.Core;
using scg = global::System.Collections.Generic;

namespace Lanlalor.Priverio.Ui {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SubscribeResourceRequest : pb::IMessage<SubscribeResourceRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared; each parse starts from a new, empty instance.
    /// </summary>
    private static readonly pb::MessageParser<SubscribeResourceRequest> _parser = new pb::MessageParser<SubscribeResourceRequest>(() => new SubscribeResourceRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SubscribeResourceRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position in the descriptor's message list, so the index has to
      // match this message's place in that list.
      get { return global::Lanlalor.Priverio.Ui.InterfaceLinkReflection.Descriptor.MessageTypes[32]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SubscribeResourceRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SubscribeResourceRequest(SubscribeResourceRequest other) : this() {
      // .NET strings are immutable, so copying the references gives the copy the same values
      // without any shared state that can change.
      endpointId_ = other.endpointId_;
      webHookUrl_ = other.webHookUrl_;
      durationSeconds_ = other.durationSeconds_;
      clientData_ = other.clientData_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SubscribeResourceRequest Clone() {
      return new SubscribeResourceRequest(this);
    }

    /// <summary>Field number for the "endpoint_id" field.</summary>
    public const int EndpointIdFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string rather than null, and the setter refuses null, so the getter does
    /// not return null; each Length check below depends on that.
    /// </summary>
    private string endpointId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string EndpointId {
      get { return endpointId_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so a caller clears this field by
        // assigning an empty string.
        endpointId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "web_hook_url" field.</summary>
    public const int WebHookUrlFieldNumber = 2;
    private string webHookUrl_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string WebHookUrl {
      get { return webHookUrl_; }
      set {
        webHookUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "duration_seconds" field.</summary>
    public const int DurationSecondsFieldNumber = 3;
    /// <summary>
    /// Zero is the default, so a request with a duration of 0 carries no duration on the wire, and
    /// a reader cannot tell it apart from one that never set it.
    /// </summary>
    private uint durationSeconds_;
    /// <summary>
    /// Requested subscription duration, in seconds.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public uint DurationSeconds {
      get { return durationSeconds_; }
      set {
        durationSeconds_ = value;
      }
    }

    /// <summary>Field number for the "client_data" field.</summary>
    public const int ClientDataFieldNumber = 4;
    private string clientData_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ClientData {
      get { return clientData_; }
      set {
        clientData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SubscribeResourceRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SubscribeResourceRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares by ordinal value, so ids that differ only in letter case
      // make the messages unequal.
      if (EndpointId != other.EndpointId) return false;
      if (WebHookUrl != other.WebHookUrl) return false;
      if (DurationSeconds != other.DurationSeconds) return false;
      if (ClientData != other.ClientData) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings and zero are skipped, consistent with Equals treating default fields as
      // absent.
      if (EndpointId.Length != 0) hash ^= EndpointId.GetHashCode();
      if (WebHookUrl.Length != 0) hash ^= WebHookUrl.GetHashCode();
      if (DurationSeconds != 0) hash ^= DurationSeconds.GetHashCode();
      if (ClientData.Length != 0) hash ^= ClientData.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (EndpointId.Length != 0) {
        // Tag 10 = (1 << 3) | 2, meaning field 1 with the length-delimited wire type that strings
        // use.
        output.WriteRawTag(10);
        output.WriteString(EndpointId);
      }
      if (WebHookUrl.Length != 0) {
        // Tag 18 = (2 << 3) | 2, meaning field 2 as a length-delimited string.
        output.WriteRawTag(18);
        output.WriteString(WebHookUrl);
      }
      if (DurationSeconds != 0) {
        // Tag 24 = (3 << 3) | 0, because uint32 values are written as varints.
        output.WriteRawTag(24);
        output.WriteUInt32(DurationSeconds);
      }
      if (ClientData.Length != 0) {
        // Tag 34 = (4 << 3) | 2, meaning field 4 as a length-delimited string.
        output.WriteRawTag(34);
        output.WriteString(ClientData);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (EndpointId.Length != 0) {
        // One tag byte plus ComputeStringSize, which counts the length prefix and the UTF-8 bytes;
        // for example "abc" costs 1 + (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EndpointId);
      }
      if (WebHookUrl.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WebHookUrl);
      }
      if (DurationSeconds != 0) {
        // Varint size grows with the value: 300 needs two bytes, so a duration of 300 adds 1 + 2 =
        // 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DurationSeconds);
      }
      if (ClientData.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientData);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SubscribeResourceRequest other) {
      if (other == null) {
        return;
      }
      // Only non-empty source strings overwrite this instance's values, so merging in a message
      // with an empty EndpointId keeps the current id; a merge can never clear a field.
      if (other.EndpointId.Length != 0) {
        EndpointId = other.EndpointId;
      }
      if (other.WebHookUrl.Length != 0) {
        WebHookUrl = other.WebHookUrl;
      }
      if (other.DurationSeconds != 0) {
        // Likewise, a source duration of 0 leaves the current duration unchanged.
        DurationSeconds = other.DurationSeconds;
      }
      if (other.ClientData.Length != 0) {
        ClientData = other.ClientData;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 ends a group; stopping here leaves the enclosing message's remaining bytes
        // for its own parser.
        if ((tag & 7) == 4) {
          return;
        }
        switch(tag) {
          default:
            // Unrecognised tags, including known field numbers sent with a different wire type,
            // are kept in _unknownFields instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each string case goes through the property setter; if the same field appears twice,
            // the last value read wins.
            EndpointId = input.ReadString();
            break;
          }
          case 18: {
            WebHookUrl = input.ReadString();
            break;
          }
          case 24: {
            DurationSeconds = input.ReadUInt32();
            break;
          }
          case 34: {
            ClientData = input.ReadString();
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
