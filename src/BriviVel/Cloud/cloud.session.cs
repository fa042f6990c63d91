/*
 * CloudSession is a protobuf message with ten string or bool fields and one nested User. Values
 * travel three ways: through the property setters, by wire decoding in
 * MergeFrom(CodedInputStream), or by copying from another instance in MergeFrom(CloudSession) and
 * the copy constructor. WriteTo and CalculateSize walk the same fields in field-number order and
 * skip default values. For a given instance, the bytes WriteTo emits must equal the count
 * CalculateSize returns. Fields it does not recognize are kept in _unknownFields and written back
 * out, so a message read and rewritten does not lose them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace BriviVel.Cloud {
  /// <summary>Generated class for cloud.CloudSession</summary>
  public sealed class CloudSession : pb::IMessage<CloudSession> , global::System.IEquatable<CloudSession> , pb::IDeepCloneable<CloudSession>
  {
    /// <summary>Static parser for the cloud.CloudSession</summary>
    public static pb::MessageParser<CloudSession> Parser { get; } = new pb::MessageParser<CloudSession>(() => new CloudSession());
    /// <summary>
    /// Holds tags this class does not recognize, together with their data, taken from parsed input.
    /// It is null until the first such tag arrives. Equality, hashing, size and output all include
    /// it.
    /// </summary>
    pb::UnknownFieldSet _unknownFields;
  
    /// <summary>Static descriptor for cloud.CloudSession</summary>
    public static pbr::MessageDescriptor Descriptor {
      // Takes the first message type from CloudSessionReflection's file descriptor. The index must
      // match this message's position in that file.
      get { return global::BriviVel.Cloud.CloudSessionReflection.Descriptor.MessageTypes[0]; }
    }
  
    /// <summary>Descriptor for this instance</summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Default constructor for CloudSession</summary>
    public CloudSession() {
    }
  
    /// <summary>
    /// Copy constructor for CloudSession
    /// </summary>
    public CloudSession(CloudSession other) : this() {
      // Strings are immutable, so sharing them is enough. The nested User is cloned, so later
      // changes to the copy's CreatedBy do not reach the original.
      uuid_ = other.uuid_;
      resourceUuid_ = other.resourceUuid_;
      collectionUuid_ = other.collectionUuid_;
      createdAt_ = other.createdAt_;
      expiresAt_ = other.expiresAt_;
      createdBy_ = other.createdBy_ != null ? other.createdBy_.Clone() : null;
      displayName_ = other.displayName_;
      documentName_ = other.documentName_;
      isPasswordProtected_ = other.isPasswordProtected_;
      processRecipeName_ = other.processRecipeName_;
      parentUuid_ = other.parentUuid_;
      // The unknown-field set is cloned as well, so the two instances do not share it.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
  
    /// <summary>
    /// Clone the current instance to a new CloudSession
    /// </summary>
    public CloudSession Clone() {
      return new CloudSession(this);
    }
  
    /// <summary>Field number for the "uuid" field.</summary>
    public const int UuidFieldNumber = 1;
    /// <summary>
    /// Proto3 strings default to "" rather than null. Each serialization step uses Length == 0 to
    /// mean "unset", so a null here would throw.
    /// </summary>
    private string uuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Uuid {
      get { return uuid_; }
      set {
        // CheckNotNull throws ArgumentNullException when value is null, which keeps the non-null
        // rule that the Length checks below depend on.
        uuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
  
    /// <summary>Field number for the "resource_uuid" field.</summary>
    public const int ResourceUuidFieldNumber = 2;
    private string resourceUuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ResourceUuid {
      get { return resourceUuid_; }
      set {
        resourceUuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "collection_uuid" field.</summary>
    public const int CollectionUuidFieldNumber = 3;
    private string collectionUuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CollectionUuid {
      get { return collectionUuid_; }
      set {
        collectionUuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "created_at" field.</summary>
    public const int CreatedAtFieldNumber = 4;
    private string createdAt_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CreatedAt {
      get { return createdAt_; }
      set {
        createdAt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
  
    /// <summary>Field number for the "expires_at" field.</summary>
    public const int ExpiresAtFieldNumber = 5;
    private string expiresAt_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ExpiresAt {
      get { return expiresAt_; }
      set {
        expiresAt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
  
    /// <summary>Field number for the "created_by" field.</summary>
    public const int CreatedByFieldNumber = 6;
    /// <summary>
    /// Null means the field is absent. WriteTo, CalculateSize and GetHashCode all skip it in that
    /// case.
    /// </summary>
    private global::BriviVel.Cloud.User createdBy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.User CreatedBy {
      get { return createdBy_; }
      set {
        // Null is accepted without a check, unlike the string setters, because null is how an
        // absent nested message is stored.
        createdBy_ = value;
      }
    }
  
    /// <summary>Field number for the "display_name" field.</summary>
    public const int DisplayNameFieldNumber = 7;
    private string displayName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DisplayName {
      get { return displayName_; }
      set {
        displayName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
  
    /// <summary>Field number for the "document_name" field.</summary>
    public const int DocumentNameFieldNumber = 8;
    private string documentName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DocumentName {
      get { return documentName_; }
      set {
        documentName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
  
    /// <summary>Field number for the "is_password_protected" field.</summary>
    public const int IsPasswordProtectedFieldNumber = 9;
    private bool isPasswordProtected_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPasswordProtected {
      get { return isPasswordProtected_; }
      set {
        isPasswordProtected_ = value;
      }
    }
  
    /// <summary>Field number for the "process_recipe_name" field.</summary>
    public const int ProcessRecipeNameFieldNumber = 10;
    private string processRecipeName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ProcessRecipeName {
      get { return processRecipeName_; }
      set {
        processRecipeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
  
    /// <summary>Field number for the "parent_uuid" field.</summary>
    public const int ParentUuidFieldNumber = 11;
    private string parentUuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ParentUuid {
      get { return parentUuid_; }
      set {
        parentUuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
  
    /// <summary>Returns true if the other object is equivalent to this message. Otherwise, returns false.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-CloudSession argument becomes null through the as cast, and the typed Equals then
      // returns false.
      return Equals(other as CloudSession);
    }
  
    /// <summary>Returns true if the other message is equivalent to this message. Otherwise, returns false.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CloudSession other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Uuid != other.Uuid) return false;
      if (ResourceUuid != other.ResourceUuid) return false;
      if (CollectionUuid != other.CollectionUuid) return false;
      if (CreatedAt != other.CreatedAt) return false;
      if (ExpiresAt != other.ExpiresAt) return false;
      // object.Equals treats two nulls as equal, returns false when only one side is null, and
      // otherwise calls User.Equals.
      if (!object.Equals(CreatedBy, other.CreatedBy)) return false;
      if (DisplayName != other.DisplayName) return false;
      if (DocumentName != other.DocumentName) return false;
      if (IsPasswordProtected != other.IsPasswordProtected) return false;
      if (ProcessRecipeName != other.ProcessRecipeName) return false;
      if (ParentUuid != other.ParentUuid) return false;
      // The unknown fields count too: two sessions with the same known fields but different
      // unrecognized data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }
  
    /// <summary>Returns a hash code for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Combines, by XOR, the hash of each non-default field only. This keeps it consistent with
      // Equals: an unset field and a field set to its default both leave the hash unchanged.
      int hash = 1;
      if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
      if (ResourceUuid.Length != 0) hash ^= ResourceUuid.GetHashCode();
      if (CollectionUuid.Length != 0) hash ^= CollectionUuid.GetHashCode();
      if (CreatedAt.Length != 0) hash ^= CreatedAt.GetHashCode();
      if (ExpiresAt.Length != 0) hash ^= ExpiresAt.GetHashCode();
      if (createdBy_ != null) hash ^= CreatedBy.GetHashCode();
      if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
      if (DocumentName.Length != 0) hash ^= DocumentName.GetHashCode();
      if (IsPasswordProtected != false) hash ^= IsPasswordProtected.GetHashCode();
      if (ProcessRecipeName.Length != 0) hash ^= ProcessRecipeName.GetHashCode();
      if (ParentUuid.Length != 0) hash ^= ParentUuid.GetHashCode();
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
  
    /// <summary>
    /// Emits each non-default field as a tag followed by its value. Every tag equals (field number
    /// &lt;&lt; 3) | wire type. For example, Uuid is field 1 with wire type 2 (length-delimited),
    /// which gives 1*8+2 = 10.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Uuid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Uuid);
      }
      if (ResourceUuid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ResourceUuid);
      }
      if (CollectionUuid.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(CollectionUuid);
      }
      if (CreatedAt.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(CreatedAt);
      }
      if (ExpiresAt.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(ExpiresAt);
      }
      // The nested User is written length-prefixed under tag 50 (6*8+2). Its length comes from its
      // own CalculateSize.
      if (createdBy_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(CreatedBy);
      }
      if (DisplayName.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(DisplayName);
      }
      if (DocumentName.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(DocumentName);
      }
      if (IsPasswordProtected != false) {
        // 72 = 9*8+0: field 9 with wire type 0 (varint). Only true is ever written, because false
        // is the default.
        output.WriteRawTag(72);
        output.WriteBool(IsPasswordProtected);
      }
      if (ProcessRecipeName.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(ProcessRecipeName);
      }
      if (ParentUuid.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(ParentUuid);
      }
      // Unrecognized fields are appended after the known ones, so data this class cannot interpret
      // still reaches the output.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }
  
    /// <summary>Calculates the size of this message for Protocol Buffers</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Every tag here fits in one byte because each field number is below 16. That is why each
      // term starts with 1. ComputeStringSize adds the length prefix and the UTF-8 byte count:
      // "abc" gives 1 + (1 + 3) = 5.
      int size = 0;
      if (Uuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
      }
      if (ResourceUuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResourceUuid);
      }
      if (CollectionUuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CollectionUuid);
      }
      if (CreatedAt.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CreatedAt);
      }
      if (ExpiresAt.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExpiresAt);
      }
      if (createdBy_ != null) {
        // ComputeMessageSize adds the varint length prefix to the User's own size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreatedBy);
      }
      if (DisplayName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayName);
      }
      if (DocumentName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocumentName);
      }
      if (IsPasswordProtected != false) {
        // One byte for the tag plus one varint byte for the value true.
        size += 1 + 1;
      }
      if (ProcessRecipeName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProcessRecipeName);
      }
      if (ParentUuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ParentUuid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }
  
    /// <summary>
    /// Copies only non-default fields from other and overwrites those already set here. So "" or
    /// false in other can never clear a value in this instance. A null other leaves this instance
    /// unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CloudSession other) {
      if (other == null) {
        return;
      }
      if (other.Uuid.Length != 0) {
        Uuid = other.Uuid;
      }
      if (other.ResourceUuid.Length != 0) {
        ResourceUuid = other.ResourceUuid;
      }
      if (other.CollectionUuid.Length != 0) {
        CollectionUuid = other.CollectionUuid;
      }
      if (other.CreatedAt.Length != 0) {
        CreatedAt = other.CreatedAt;
      }
      if (other.ExpiresAt.Length != 0) {
        ExpiresAt = other.ExpiresAt;
      }
      // The nested User is merged field by field rather than replaced. An empty User is created
      // first if this instance has none.
      if (other.createdBy_ != null) {
        if (createdBy_ == null) {
          CreatedBy = new global::BriviVel.Cloud.User();
        }
        CreatedBy.MergeFrom(other.CreatedBy);
      }
      if (other.DisplayName.Length != 0) {
        DisplayName = other.DisplayName;
      }
      if (other.DocumentName.Length != 0) {
        DocumentName = other.DocumentName;
      }
      if (other.IsPasswordProtected != false) {
        IsPasswordProtected = other.IsPasswordProtected;
      }
      if (other.ProcessRecipeName.Length != 0) {
        ProcessRecipeName = other.ProcessRecipeName;
      }
      if (other.ParentUuid.Length != 0) {
        ParentUuid = other.ParentUuid;
      }
      // Merges the two unknown-field sets. Entries from other are added to any already held.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
  
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A field that appears more than
      // once ends with its last value for strings and the bool, because each case simply assigns.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag without a case below is stored with its data instead of being dropped. This
            // includes a known field number sent with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Uuid = input.ReadString();
            break;
          }
          case 18: {
            ResourceUuid = input.ReadString();
            break;
          }
          case 26: {
            CollectionUuid = input.ReadString();
            break;
          }
          case 34: {
            CreatedAt = input.ReadString();
            break;
          }
          case 42: {
            ExpiresAt = input.ReadString();
            break;
          }
          case 50: {
            // Repeated occurrences of field 6 are merged into the same User, not replaced, which
            // follows protobuf rules for embedded messages.
            if (createdBy_ == null) {
              CreatedBy = new global::BriviVel.Cloud.User();
            }
            input.ReadMessage(CreatedBy);
            break;
          }
          case 58: {
            DisplayName = input.ReadString();
            break;
          }
          case 66: {
            DocumentName = input.ReadString();
            break;
          }
          case 72: {
            IsPasswordProtected = input.ReadBool();
            break;
          }
          case 82: {
            ProcessRecipeName = input.ReadString();
            break;
          }
          case 90: {
            ParentUuid = input.ReadString();
            break;
          }
        }
      }
    }
  }
}
