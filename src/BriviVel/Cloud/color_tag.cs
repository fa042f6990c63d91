/*
 * Defines the VariantColorTag protobuf message, which pairs a variant id string with one value of
 * the nested ColorTag enum. It also builds the file descriptor that registers the message and that
 * enum. ColorTagReflection decodes an embedded descriptor once, and VariantColorTag.Descriptor
 * reads its first message type. The message class keeps the same rules as the other messages here:
 * default values such as "" and Unknown are never written, and unrecognized tags are kept in
 * _unknownFields and written back.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace BriviVel.Cloud {
  /// <summary>Generated class for cloud.color_tag</summary>
  public static class ColorTagReflection {
  
    #region Descriptor
    /// <summary>File descriptor for live/color_tag.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;
  
    /// <summary>
    /// Runs once, before the first access to Descriptor. It passes an empty dependency array, so
    /// this descriptor does not depend on any other file.
    /// </summary>
    static ColorTagReflection() {
      byte[] descriptorData = System.Convert.FromBase64String(
          string.Concat(
            "ChRsaXZlL2NvbG9yX3RhZy5wcm90bxIQY2FwdHVyZW9uZS5jbG91ZCLkAQoP",
            "VmFyaWFudENvbG9yVGFnEiIKDHZhcmlhbnRfdXVpZBgBIAEoCVIMdmFyaWFu",
            "dF91dWlkEkgKCWNvbG9yX3RhZxgCIAEoDjIqLmNhcHR1cmVvbmUuY2xvdWQu",
            "VmFyaWFudENvbG9yVGFnLkNvbG9yVGFnUgljb2xvcl90YWciYwoIQ29sb3JU",
            "YWcSCwoHVU5LTk9XThAAEgcKA1JFRBABEgoKBk9SQU5HRRACEgoKBllFTExP",
            "VxADEgkKBUdSRUVOEAQSCAoEQkxVRRAFEggKBFBJTksQBhIKCgZQVVJQTEUQ",
            "B0IgSAH4AQCiAgVDT0NMRKoCEENhcHR1cmVPbmUuQ2xvdWRiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.VariantColorTag), global::BriviVel.Cloud.VariantColorTag.Parser, new[]{ "VariantUuid", "ColorTag" }, null, new[]{ typeof(global::BriviVel.Cloud.VariantColorTag.Types.ColorTag) }, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>Generated class for cloud.VariantColorTag</summary>
  public sealed class VariantColorTag : pb::IMessage<VariantColorTag>
      , global::System.IEquatable<VariantColorTag>
      , pb::IDeepCloneable<VariantColorTag>
  {
    /// <summary>Static parser for the cloud.VariantColorTag</summary>
    public static pb::MessageParser<VariantColorTag> Parser { get; } = new pb::MessageParser<VariantColorTag>(() => new VariantColorTag());
    /// <summary>
    /// Collects tag and value pairs from parsed input that have no case in MergeFrom. It stays null
    /// until one appears.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
  
    /// <summary>Static descriptor for cloud.VariantColorTag</summary>
    public static pbr::MessageDescriptor Descriptor {
      get { return global::BriviVel.Cloud.ColorTagReflection.Descriptor.MessageTypes[0]; }
    }
  
    /// <summary>Descriptor for this instance</summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
  
    /// <summary>Default constructor for VariantColorTag</summary>
    public VariantColorTag() {
    }
  
    /// <summary>
    /// Copy constructor for VariantColorTag
    /// </summary>
    public VariantColorTag(VariantColorTag other) : this() {
      variantUuid_ = other.variantUuid_;
      // The enum is a value type, so assignment copies it. Only the unknown-field set needs a
      // clone call.
      colorTag_ = other.colorTag_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
  
    /// <summary>
    /// Clone the current instance to a new VariantColorTag
    /// </summary>
    public VariantColorTag Clone() {
      return new VariantColorTag(this);
    }
  
    /// <summary>Field number for the "variant_uuid" field.</summary>
    public const int VariantUuidFieldNumber = 1;
    private string variantUuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string VariantUuid {
      get { return variantUuid_; }
      set {
        variantUuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
  
    /// <summary>Field number for the "color_tag" field.</summary>
    public const int ColorTagFieldNumber = 2;
    /// <summary>
    /// Starts at Unknown (0), the proto3 default. Values left at Unknown are treated as unset
    /// throughout the class.
    /// </summary>
    private global::BriviVel.Cloud.VariantColorTag.Types.ColorTag colorTag_ = global::BriviVel.Cloud.VariantColorTag.Types.ColorTag.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.VariantColorTag.Types.ColorTag ColorTag {
      get { return colorTag_; }
      set {
        colorTag_ = value;
      }
    }
  
    /// <summary>Returns true if the other object is equivalent to this message. Otherwise, returns false.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as VariantColorTag);
    }
  
    /// <summary>Returns true if the other message is equivalent to this message. Otherwise, returns false.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(VariantColorTag other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (VariantUuid != other.VariantUuid) return false;
      // Enum values are compared as their numbers, so two instances holding the same numeric value
      // outside the named values are still equal.
      if (ColorTag != other.ColorTag) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
  
    /// <summary>Returns a hash code for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (VariantUuid.Length != 0) hash ^= VariantUuid.GetHashCode();
      // ColorTag is left out of the hash when it is Unknown. An unset tag and an explicit Unknown
      // therefore hash alike, matching Equals.
      if (ColorTag != global::BriviVel.Cloud.VariantColorTag.Types.ColorTag.Unknown) hash ^= ColorTag.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }
  
    /// <summary>Returns a string representation of this object, for debugging.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }
  
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Field 1 uses tag 10 (1*8+2, length-delimited). An empty VariantUuid is not written at all.
      if (VariantUuid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(VariantUuid);
      }
      if (ColorTag != global::BriviVel.Cloud.VariantColorTag.Types.ColorTag.Unknown) {
        // 16 = 2*8+0: field 2 as a varint. The enum is written as its integer value, so Red
        // becomes the bytes 16, 1.
        output.WriteRawTag(16);
        output.WriteEnum((int) ColorTag);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }
  
    /// <summary>Calculates the size of this message for Protocol Buffers</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (VariantUuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(VariantUuid);
      }
      if (ColorTag != global::BriviVel.Cloud.VariantColorTag.Types.ColorTag.Unknown) {
        // ComputeEnumSize gives the varint size of the number. Every named value from 1 to 7 takes
        // one byte, so a set tag adds 2 bytes in total.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ColorTag);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }
  
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(VariantColorTag other) {
      if (other == null) {
        return;
      }
      if (other.VariantUuid.Length != 0) {
        VariantUuid = other.VariantUuid;
      }
      // Because Unknown in other is skipped, merging cannot reset an existing color back to
      // Unknown.
      if (other.ColorTag != global::BriviVel.Cloud.VariantColorTag.Types.ColorTag.Unknown) {
        ColorTag = other.ColorTag;
      }
      // Unknown fields from other are added to this instance's set, which is created if it was
      // null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
  
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            VariantUuid = input.ReadString();
            break;
          }
          case 16: {
            // The C# cast does not check the number. A value with no named member, such as 9, is
            // stored as it is and written back unchanged by WriteTo.
            ColorTag = (global::BriviVel.Cloud.VariantColorTag.Types.ColorTag) input.ReadEnum();
            break;
          }
        }
      }
    }
  
    #region Nested types
    /// <summary>Container for nested types declared in the VariantColorTag message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// The numbers are the wire values, so renumbering a member changes how existing data is
      /// read. Zero must stay Unknown, because the class uses it as the unset default.
      /// </summary>
      public enum ColorTag {
        [pbr::OriginalName("UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("RED")] Red = 1,
        [pbr::OriginalName("ORANGE")] Orange = 2,
        [pbr::OriginalName("YELLOW")] Yellow = 3,
        [pbr::OriginalName("GREEN")] Green = 4,
        [pbr::OriginalName("BLUE")] Blue = 5,
        [pbr::OriginalName("PINK")] Pink = 6,
        [pbr::OriginalName("PURPLE")] Purple = 7,
      }

    }
    #endregion
  }

  #endregion
}
#endregion Designer generated code
