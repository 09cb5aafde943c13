/*
 * Holds two boolean flags, one for a content cache and one for a provider cache, and gives them
 * the copying, equality, hashing, sizing, writing and reading that Google.Protobuf needs. Writing
 * goes from WriteTo into InternalWriteTo, and reading goes from MergeFrom(CodedInputStream) into
 * InternalMergeFrom; both use the same tags, 8 and 16. CalculateSize must count exactly the bytes
 * that InternalWriteTo emits. A flag left false is not written at all, so a default instance
 * serializes to zero bytes. Fields with tags the class does not handle are kept in _unknownFields
 * and written back out after the known ones.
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
  public sealed class ClearCacheRequest : pb::IMessage<ClearCacheRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by every caller; its factory hands each parse a fresh, empty instance
    /// for InternalMergeFrom to fill.
    /// </summary>
    private static readonly pb::MessageParser<ClearCacheRequest> _parser = new pb::MessageParser<ClearCacheRequest>(() => new ClearCacheRequest());
    /// <summary>
    /// Stays null until a field with an unhandled tag is read or merged in, which is why each use
    /// here is guarded or goes through an UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ClearCacheRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position in the descriptor's message list, so the index has to
      // match where this message sits in that list.
      get { return global::Lanlalor.Priverio.Ui.InterfaceLinkReflection.Descriptor.MessageTypes[31]; }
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
    public ClearCacheRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClearCacheRequest(ClearCacheRequest other) : this() {
      // Both flags are copied by value, and the unknown fields are cloned rather than shared with
      // the source.
      clearContentCache_ = other.clearContentCache_;
      clearProviderCache_ = other.clearProviderCache_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClearCacheRequest Clone() {
      return new ClearCacheRequest(this);
    }

    /// <summary>Field number for the "clear_content_cache" field.</summary>
    public const int ClearContentCacheFieldNumber = 1;
    /// <summary>
    /// A proto3 scalar with no presence tracking: false is both the default and the "not set"
    /// state, so the two cannot be told apart.
    /// </summary>
    private bool clearContentCache_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ClearContentCache {
      get { return clearContentCache_; }
      set {
        clearContentCache_ = value;
      }
    }

    /// <summary>Field number for the "clear_provider_cache" field.</summary>
    public const int ClearProviderCacheFieldNumber = 2;
    private bool clearProviderCache_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ClearProviderCache {
      get { return clearProviderCache_; }
      set {
        clearProviderCache_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // An argument of any other type becomes null through the as cast, so it compares unequal.
      return Equals(other as ClearCacheRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ClearCacheRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ClearContentCache != other.ClearContentCache) return false;
      if (ClearProviderCache != other.ClearProviderCache) return false;
      // Unknown fields take part in equality, so two messages with equal flags but different
      // unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their default, so an all-false
      // message with no unknown fields always hashes to 1, which agrees with Equals treating such
      // instances as equal.
      int hash = 1;
      if (ClearContentCache != false) hash ^= ClearContentCache.GetHashCode();
      if (ClearProviderCache != false) hash ^= ClearProviderCache.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON; the DebuggerDisplay attribute on the class shows
      // this same text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the work to the buffer-based path, which ends in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ClearContentCache != false) {
        // Tag 8 is field number 1 shifted left three bits, combined with wire type 0 (varint): (1
        // << 3) | 0 = 8.
        output.WriteRawTag(8);
        output.WriteBool(ClearContentCache);
      }
      if (ClearProviderCache != false) {
        // Tag 16 = (2 << 3) | 0, which is field 2 written as a varint.
        output.WriteRawTag(16);
        output.WriteBool(ClearProviderCache);
      }
      if (_unknownFields != null) {
        // Unrecognised fields are written after the known ones, so data read from a message with
        // more fields survives being written again.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ClearContentCache != false) {
        // One byte for tag 8 plus one byte for the bool varint; the same two bytes are counted for
        // field 2 below.
        size += 1 + 1;
      }
      if (ClearProviderCache != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ClearCacheRequest other) {
      // A null source is ignored instead of throwing.
      if (other == null) {
        return;
      }
      // Only true values are copied, so a merge can set a flag but never clears one that is
      // already true.
      if (other.ClearContentCache != false) {
        ClearContentCache = other.ClearContentCache;
      }
      if (other.ClearProviderCache != false) {
        ClearProviderCache = other.ClearProviderCache;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives the parse and calls InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group; returning here stops at the end of an enclosing
        // group instead of reading the parent's data.
        if ((tag & 7) == 4) {
          return;
        }
        switch(tag) {
          default:
            // Any other tag, including field 1 or 2 sent with a different wire type, is kept as an
            // unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A later occurrence of the same field overwrites an earlier one, so the last value on
            // the wire wins.
            ClearContentCache = input.ReadBool();
            break;
          }
          case 16: {
            ClearProviderCache = input.ReadBool();
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
