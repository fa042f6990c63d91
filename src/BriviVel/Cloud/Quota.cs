/*
 * Describes a quota record made of a type string and two unsigned counts, used and limit, together
 * with a static holder that builds the protocol buffer file descriptor for Quota and CurrentQuota.
 * QuotaReflection's static constructor decodes an embedded descriptor and registers both types
 * with their property names, and Quota.Descriptor picks its entry from it by position. Quota
 * values come in through the setters or through MergeFrom from another Quota or a
 * CodedInputStream. They go out through WriteTo, whose byte count CalculateSize must match, and
 * zero or empty values are treated as unset and never written.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace BriviVel.Cloud {

  /// <summary>Holder for reflection information generated from live/quota.proto</summary>
  public static class QuotaReflection {
    #region Descriptor
    /// <summary>File descriptor for live/quota.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before QuotaReflection is first used. The bytes are a serialized file descriptor,
    /// and FromGeneratedCode links it with the listed CLR types, parsers and property names; the
    /// empty array means it depends on no other descriptor.
    /// </summary>
    static QuotaReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChBsaXZlL3F1b3RhLnByb3RvEhBjYXB0dXJlb25lLmNsb3VkIkUKBVF1b3Rh",
            "EhIKBHR5cGUYASABKAlSBHR5cGUSEgoEdXNlZBgCIAEoDVIEdXNlZBIUCgVs",
            "aW1pdBgDIAEoDVIFbGltaXQilQIKDEN1cnJlbnRRdW90YRItCgVxdW90YRgB",
            "IAEoCzIXLmNhcHR1cmVvbmUuY2xvdWQuUXVvdGFSBXF1b3RhEkAKBXN0YXRl",
            "GAIgASgOMiouY2FwdHVyZW9uZS5jbG91ZC5DdXJyZW50UXVvdGEuUXVvdGFT",
            "dGF0dXNSBXN0YXRlEjQKFXByb21wdF90b191cGdyYWRlX3VybBgDIAEoCVIV",
            "cHJvbXB0X3RvX3VwZ3JhZGVfdXJsIl4KC1F1b3RhU3RhdHVzEgsKB1VOS05P",
            "V04QABIXChNIQVNfUkVNQUlOSU5HX1FVT1RBEAESEgoOUFJPTVBUX1RPX1dB",
            "Uk4QAhIVChFQUk9NUFRfVE9fVVBHUkFERRADQiBIAfgBAKICBUNPQ0xEqgIQ",
            "Q2FwdHVyZU9uZS5DbG91ZGIGcHJvdG8z"));
      // The type info list must follow the message order inside the descriptor: Quota sits at
      // index 0, which Quota.Descriptor reads, and CurrentQuota also registers its nested
      // QuotaStatus enum.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Quota), global::BriviVel.Cloud.Quota.Parser, new[]{ "Type", "Used", "Limit" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.CurrentQuota), global::BriviVel.Cloud.CurrentQuota.Parser, new[]{ "Quota", "State", "PromptToUpgradeUrl" }, null, new[]{ typeof(global::BriviVel.Cloud.CurrentQuota.Types.QuotaStatus) }, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class Quota : pb::IMessage<Quota>
  {
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    
    /// <summary>Field number for the "used" field.</summary>
    public const int UsedFieldNumber = 2;
    /// <summary>
    /// Unsigned, so values range from 0 to 4294967295; 0 is the default and is never written.
    /// </summary>
    private uint used_;
    
    /// <summary>Field number for the "limit" field.</summary>
    public const int LimitFieldNumber = 3;
    private uint limit_;
    private static readonly pb::MessageParser<Quota> _parser = new pb::MessageParser<Quota>(() => new Quota());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Quota> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::BriviVel.Cloud.QuotaReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Quota() {
    }

    /// <summary>
    /// Strings are immutable and the counts are value types, so plain assignment copies them fully;
    /// only the unknown field set needs Clone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Quota(Quota other) : this() {
      type_ = other.type_;
      used_ = other.used_;
      limit_ = other.limit_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Quota Clone() {
      return new Quota(this);
    }

    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Type {
      get { return type_; }
      set {
        // Rejects null, which keeps the empty string as the only unset value.
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Used {
      get { return used_; }
      set {
        used_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Limit {
      get { return limit_; }
      set {
        limit_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Quota);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Quota other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (Used != other.Used) return false;
      if (Limit != other.Limit) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // As in Equals, only non-default fields contribute, so two instances that are equal hash the
      // same.
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (Used != 0) hash ^= Used.GetHashCode();
      if (Limit != 0) hash ^= Limit.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (Used != 0) {
        // Tag 16 is field 2 with wire type 0 (varint); Limit's tag 24 is field 3 the same way.
        output.WriteRawTag(16);
        output.WriteUInt32(Used);
      }
      if (Limit != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Limit);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (Used != 0) {
        // ComputeUInt32Size counts varint bytes: 1 below 128 and up to 5 for the largest values,
        // so Used = 300 costs 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Used);
      }
      if (Limit != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Limit);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Quota other) {
      if (other == null) {
        return;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      // Zero counts as unset, so merging from another Quota can never reset Used or Limit to 0.
      if (other.Used != 0) {
        Used = other.Used;
      }
      if (other.Limit != 0) {
        Limit = other.Limit;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of input; tags not matched below, including
      // fields 2 or 3 sent with another wire type, go to _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Type = input.ReadString();
            break;
          }
          case 16: {
            Used = input.ReadUInt32();
            break;
          }
          case 24: {
            Limit = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
