/*
 * Holds one message record in protocol buffer form: three identifying strings, an optional
 * creator, a subscriber string and at most one payload drawn from seven variant or comment event
 * kinds. Values come in through the property setters, through MergeFrom from another Message, or
 * through MergeFrom from a CodedInputStream. They go out through WriteTo, whose byte count
 * CalculateSize must predict exactly. All payload kinds share the single payload_ slot, and
 * payloadCase_ records which kind it holds, so every payload getter, Equals, GetHashCode and both
 * writers branch on that case. Strings default to empty, and empty or null values are left out of
 * the output.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace BriviVel.Cloud {

  #region Messages
  /// <summary>
  /// Implementing IMessage&lt;Message&gt; lets the Protobuf runtime parse, serialize, merge and
  /// format instances through Parser, Descriptor, WriteTo, CalculateSize and the two MergeFrom
  /// overloads.
  /// </summary>
  public sealed class Message : pb::IMessage<Message>
  {
    /// <summary>
    /// Collects fields read from the stream whose tags this class does not handle, so they are
    /// compared, hashed, copied and written back unchanged; it stays null until the first
    /// unrecognised tag arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "uuid" field.</summary>
    public const int UuidFieldNumber = 1;
    
    /// <summary>Field number for the "cloud_session_uuid" field.</summary>
    public const int CloudSessionUuidFieldNumber = 2;
    
    /// <summary>Field number for the "created_at" field.</summary>
    public const int CreatedAtFieldNumber = 3;
    
    /// <summary>Field number for the "created_by" field.</summary>
    public const int CreatedByFieldNumber = 4;
    /// <summary>
    /// Null means no creator: WriteTo and CalculateSize skip the field, and MergeFrom allocates a
    /// fresh User before merging into it.
    /// </summary>
    private global::BriviVel.Cloud.User createdBy_;
    
    /// <summary>Field number for the "variant_added" field.</summary>
    public const int VariantAddedFieldNumber = 5;
    
    /// <summary>Field number for the "variant_updated" field.</summary>
    public const int VariantUpdatedFieldNumber = 6;
    
    /// <summary>Field number for the "variant_deleted" field.</summary>
    public const int VariantDeletedFieldNumber = 7;
    
    /// <summary>Field number for the "variant_rated" field.</summary>
    public const int VariantRatedFieldNumber = 8;
    
    /// <summary>Field number for the "variant_color_tagged" field.</summary>
    public const int VariantColorTaggedFieldNumber = 9;
    
    /// <summary>Field number for the "comment_added" field.</summary>
    public const int CommentAddedFieldNumber = 10;
    
    /// <summary>Field number for the "comment_deleted" field.</summary>
    public const int CommentDeletedFieldNumber = 11;
    
    /// <summary>Field number for the "subscriber_uuid" field.</summary>
    public const int SubscriberUuidFieldNumber = 12;
    /// <summary>
    /// Single storage slot for whichever payload is set; each getter casts it only after checking
    /// payloadCase_, so its runtime type must always match that case.
    /// </summary>
    private object payload_;
    /// <summary>Enum of possible cases for the "payload" oneof.</summary>
    public enum PayloadOneofCase {
      /// <summary>
      /// Each enum value equals the field number of its payload field, so casting payloadCase_ to
      /// int in GetHashCode mixes that number in; None (0) means no payload.
      /// </summary>
      None = 0,
      VariantAdded = 5,
      VariantUpdated = 6,
      VariantDeleted = 7,
      VariantRated = 8,
      VariantColorTagged = 9,
      CommentAdded = 10,
      CommentDeleted = 11,
    }
    /// <summary>
    /// Starts as None, so a new instance has no payload and every payload getter returns null.
    /// </summary>
    private PayloadOneofCase payloadCase_ = PayloadOneofCase.None;
    /// <summary>
    /// Shared parser whose factory creates an empty Message for each parse, which
    /// MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<Message> _parser = new pb::MessageParser<Message>(() => new Message());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Message> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects the first message type listed in the reflection descriptor, so that order
      // must stay in step with this class.
      get { return global::BriviVel.Cloud.MessageReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Message() {
    }

    /// <summary>
    /// Deep copy: nested messages are cloned rather than shared, so changing the copy's CreatedBy
    /// or payload leaves the source untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Message(Message other) : this() {
      uuid_ = other.uuid_;
      cloudSessionUuid_ = other.cloudSessionUuid_;
      createdAt_ = other.createdAt_;
      createdBy_ = other.createdBy_ != null ? other.createdBy_.Clone() : null;
      subscriberUuid_ = other.subscriberUuid_;
      // Only the active payload is cloned, and assigning it through its property also sets
      // payloadCase_; when other has no payload, no case matches and the copy keeps None.
      switch (other.PayloadCase) {
        case PayloadOneofCase.VariantAdded:
          VariantAdded = other.VariantAdded.Clone();
          break;
        case PayloadOneofCase.VariantUpdated:
          VariantUpdated = other.VariantUpdated.Clone();
          break;
        case PayloadOneofCase.VariantDeleted:
          VariantDeleted = other.VariantDeleted.Clone();
          break;
        case PayloadOneofCase.VariantRated:
          VariantRated = other.VariantRated.Clone();
          break;
        case PayloadOneofCase.VariantColorTagged:
          VariantColorTagged = other.VariantColorTagged.Clone();
          break;
        case PayloadOneofCase.CommentAdded:
          CommentAdded = other.CommentAdded.Clone();
          break;
        case PayloadOneofCase.CommentDeleted:
          CommentDeleted = other.CommentDeleted.Clone();
          break;
      }
      // Unknown fields are cloned as well, so fields this class does not recognise survive a Clone
      // and are written out again.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Message Clone() {
      return new Message(this);
    }

    /// <summary>
    /// Defaults to empty rather than null, and the setter rejects null, so callers can test Length
    /// without a null check.
    /// </summary>
    private string uuid_ = "";
    /// <summary>
    /// uuid of the message
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Uuid {
      get { return uuid_; }
      set {
        // CheckNotNull throws on null, which leaves the empty string as the only "unset" value;
        // WriteTo never writes an empty string.
        uuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string cloudSessionUuid_ = "";
    /// <summary>
    /// cloud session uuid the variant is part of
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CloudSessionUuid {
      get { return cloudSessionUuid_; }
      set {
        cloudSessionUuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string createdAt_ = "";
    /// <summary>
    /// time of creation of the message
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CreatedAt {
      get { return createdAt_; }
      set {
        createdAt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.User CreatedBy {
      get { return createdBy_; }
      set {
        // No null check here: assigning null clears the creator, and WriteTo and CalculateSize
        // then leave the field out.
        createdBy_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.Variant VariantAdded {
      // Returns null whenever another payload kind, or none, is active, even though payload_ may
      // hold an object, so the cast never meets the wrong type.
      get { return payloadCase_ == PayloadOneofCase.VariantAdded ? (global::BriviVel.Cloud.Variant) payload_ : null; }
      set {
        payload_ = value;
        // Assigning null clears whichever payload is active, not only this one: setting
        // VariantAdded to null while CommentAdded is set leaves PayloadCase at None and
        // CommentAdded returning null. The same holds for every payload setter below.
        payloadCase_ = value == null ? PayloadOneofCase.None : PayloadOneofCase.VariantAdded;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.Variant VariantUpdated {
      get { return payloadCase_ == PayloadOneofCase.VariantUpdated ? (global::BriviVel.Cloud.Variant) payload_ : null; }
      set {
        payload_ = value;
        payloadCase_ = value == null ? PayloadOneofCase.None : PayloadOneofCase.VariantUpdated;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.VariantDeletion VariantDeleted {
      get { return payloadCase_ == PayloadOneofCase.VariantDeleted ? (global::BriviVel.Cloud.VariantDeletion) payload_ : null; }
      set {
        payload_ = value;
        payloadCase_ = value == null ? PayloadOneofCase.None : PayloadOneofCase.VariantDeleted;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.VariantRating VariantRated {
      get { return payloadCase_ == PayloadOneofCase.VariantRated ? (global::BriviVel.Cloud.VariantRating) payload_ : null; }
      set {
        payload_ = value;
        payloadCase_ = value == null ? PayloadOneofCase.None : PayloadOneofCase.VariantRated;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.VariantColorTag VariantColorTagged {
      get { return payloadCase_ == PayloadOneofCase.VariantColorTagged ? (global::BriviVel.Cloud.VariantColorTag) payload_ : null; }
      set {
        payload_ = value;
        payloadCase_ = value == null ? PayloadOneofCase.None : PayloadOneofCase.VariantColorTagged;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.Comment CommentAdded {
      get { return payloadCase_ == PayloadOneofCase.CommentAdded ? (global::BriviVel.Cloud.Comment) payload_ : null; }
      set {
        payload_ = value;
        payloadCase_ = value == null ? PayloadOneofCase.None : PayloadOneofCase.CommentAdded;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::BriviVel.Cloud.CommentDeletion CommentDeleted {
      get { return payloadCase_ == PayloadOneofCase.CommentDeleted ? (global::BriviVel.Cloud.CommentDeletion) payload_ : null; }
      set {
        payload_ = value;
        payloadCase_ = value == null ? PayloadOneofCase.None : PayloadOneofCase.CommentDeleted;
      }
    }

    private string subscriberUuid_ = "";
    /// <summary>
    /// UUID of the personality receiving this message (may be single subscriber or recipiend in group in catchup)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SubscriberUuid {
      get { return subscriberUuid_; }
      set {
        subscriberUuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PayloadOneofCase PayloadCase {
      // Reports which payload property currently returns a value; switch on this rather than
      // testing each getter for null.
      get { return payloadCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearPayload() {
      // Resetting both fields together keeps payload_ and payloadCase_ consistent; afterwards
      // every payload getter returns null.
      payloadCase_ = PayloadOneofCase.None;
      payload_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Message);
    }

    /// <summary>
    /// Value equality: compares every field and returns false at the first difference. Nested
    /// messages are compared through object.Equals, which calls their own Equals and treats two
    /// nulls as equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Message other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Uuid != other.Uuid) return false;
      if (CloudSessionUuid != other.CloudSessionUuid) return false;
      if (CreatedAt != other.CreatedAt) return false;
      if (!object.Equals(CreatedBy, other.CreatedBy)) return false;
      // Getters for inactive kinds return null, so these seven checks compare only the payload
      // each side actually holds.
      if (!object.Equals(VariantAdded, other.VariantAdded)) return false;
      if (!object.Equals(VariantUpdated, other.VariantUpdated)) return false;
      if (!object.Equals(VariantDeleted, other.VariantDeleted)) return false;
      if (!object.Equals(VariantRated, other.VariantRated)) return false;
      if (!object.Equals(VariantColorTagged, other.VariantColorTagged)) return false;
      if (!object.Equals(CommentAdded, other.CommentAdded)) return false;
      if (!object.Equals(CommentDeleted, other.CommentDeleted)) return false;
      if (SubscriberUuid != other.SubscriberUuid) return false;
      if (PayloadCase != other.PayloadCase) return false;
      // The two-argument call resolves to the static object.Equals, so two null unknown field sets
      // count as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, so default
      // fields add nothing; this matches Equals, where default fields compare equal.
      int hash = 1;
      if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
      if (CloudSessionUuid.Length != 0) hash ^= CloudSessionUuid.GetHashCode();
      if (CreatedAt.Length != 0) hash ^= CreatedAt.GetHashCode();
      if (createdBy_ != null) hash ^= CreatedBy.GetHashCode();
      if (payloadCase_ == PayloadOneofCase.VariantAdded) hash ^= VariantAdded.GetHashCode();
      if (payloadCase_ == PayloadOneofCase.VariantUpdated) hash ^= VariantUpdated.GetHashCode();
      if (payloadCase_ == PayloadOneofCase.VariantDeleted) hash ^= VariantDeleted.GetHashCode();
      if (payloadCase_ == PayloadOneofCase.VariantRated) hash ^= VariantRated.GetHashCode();
      if (payloadCase_ == PayloadOneofCase.VariantColorTagged) hash ^= VariantColorTagged.GetHashCode();
      if (payloadCase_ == PayloadOneofCase.CommentAdded) hash ^= CommentAdded.GetHashCode();
      if (payloadCase_ == PayloadOneofCase.CommentDeleted) hash ^= CommentDeleted.GetHashCode();
      if (SubscriberUuid.Length != 0) hash ^= SubscriberUuid.GetHashCode();
      // XORs in the case number, 0 for None or 5 to 11 otherwise, so a message with no payload
      // leaves the hash unchanged here.
      hash ^= (int) payloadCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for logs and debugging through the Protobuf JsonFormatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each non-default field in field-number order, each after its tag byte, then appends
    /// any unknown fields exactly as they were read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Uuid.Length != 0) {
        // A tag byte is (field number << 3) | wire type, and wire type 2 means length-delimited,
        // so field 1 gives 8 + 2 = 10; the same rule gives 18, 26 and so on up to 98 for field 12.
        output.WriteRawTag(10);
        output.WriteString(Uuid);
      }
      if (CloudSessionUuid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(CloudSessionUuid);
      }
      if (CreatedAt.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(CreatedAt);
      }
      if (createdBy_ != null) {
        // Tag 34 is field 4, length-delimited; WriteMessage writes the nested message's length
        // before its bytes.
        output.WriteRawTag(34);
        output.WriteMessage(CreatedBy);
      }
      // At most one of the seven payload blocks runs, because payloadCase_ holds a single value.
      if (payloadCase_ == PayloadOneofCase.VariantAdded) {
        output.WriteRawTag(42);
        output.WriteMessage(VariantAdded);
      }
      if (payloadCase_ == PayloadOneofCase.VariantUpdated) {
        output.WriteRawTag(50);
        output.WriteMessage(VariantUpdated);
      }
      if (payloadCase_ == PayloadOneofCase.VariantDeleted) {
        output.WriteRawTag(58);
        output.WriteMessage(VariantDeleted);
      }
      if (payloadCase_ == PayloadOneofCase.VariantRated) {
        output.WriteRawTag(66);
        output.WriteMessage(VariantRated);
      }
      if (payloadCase_ == PayloadOneofCase.VariantColorTagged) {
        output.WriteRawTag(74);
        output.WriteMessage(VariantColorTagged);
      }
      if (payloadCase_ == PayloadOneofCase.CommentAdded) {
        output.WriteRawTag(82);
        output.WriteMessage(CommentAdded);
      }
      if (payloadCase_ == PayloadOneofCase.CommentDeleted) {
        output.WriteRawTag(90);
        output.WriteMessage(CommentDeleted);
      }
      // SubscriberUuid is field 12, so it follows the payload fields to keep field-number order.
      if (SubscriberUuid.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(SubscriberUuid);
      }
      // Unknown fields go last, after every known field.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must count exactly the bytes WriteTo emits, since the Protobuf runtime relies on it for
    /// length prefixes and buffer sizes; any field added to one method has to be added to the
    /// other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Uuid.Length != 0) {
        // The leading 1 is the tag byte, since every field number here is at most 15 and fits a
        // one-byte tag; ComputeStringSize adds the length prefix and the UTF-8 bytes. For example,
        // Uuid "abc" costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
      }
      if (CloudSessionUuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CloudSessionUuid);
      }
      if (CreatedAt.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CreatedAt);
      }
      if (createdBy_ != null) {
        // ComputeMessageSize counts the nested message's length prefix plus the result of its own
        // CalculateSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreatedBy);
      }
      if (payloadCase_ == PayloadOneofCase.VariantAdded) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VariantAdded);
      }
      if (payloadCase_ == PayloadOneofCase.VariantUpdated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VariantUpdated);
      }
      if (payloadCase_ == PayloadOneofCase.VariantDeleted) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VariantDeleted);
      }
      if (payloadCase_ == PayloadOneofCase.VariantRated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VariantRated);
      }
      if (payloadCase_ == PayloadOneofCase.VariantColorTagged) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VariantColorTagged);
      }
      if (payloadCase_ == PayloadOneofCase.CommentAdded) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CommentAdded);
      }
      if (payloadCase_ == PayloadOneofCase.CommentDeleted) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CommentDeleted);
      }
      if (SubscriberUuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SubscriberUuid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies in the fields that are set on other and keeps this instance's values wherever other
    /// has a default; a null other does nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Message other) {
      if (other == null) {
        return;
      }
      // Empty strings count as unset, so a merge can never clear a string back to empty.
      if (other.Uuid.Length != 0) {
        Uuid = other.Uuid;
      }
      if (other.CloudSessionUuid.Length != 0) {
        CloudSessionUuid = other.CloudSessionUuid;
      }
      if (other.CreatedAt.Length != 0) {
        CreatedAt = other.CreatedAt;
      }
      // The nested creator is merged field by field rather than replaced, and a User is allocated
      // first if this instance has none.
      if (other.createdBy_ != null) {
        if (createdBy_ == null) {
          createdBy_ = new global::BriviVel.Cloud.User();
        }
        CreatedBy.MergeFrom(other.CreatedBy);
      }
      if (other.SubscriberUuid.Length != 0) {
        SubscriberUuid = other.SubscriberUuid;
      }
      // If other's payload kind matches this one, the two payloads are merged. If it differs, the
      // getter returns null, so a fresh instance is assigned, which replaces the old payload and
      // switches the case, and other's payload is merged into it. When other has None, this
      // payload stays as it is.
      switch (other.PayloadCase) {
        case PayloadOneofCase.VariantAdded:
          if (VariantAdded == null) {
            VariantAdded = new global::BriviVel.Cloud.Variant();
          }
          VariantAdded.MergeFrom(other.VariantAdded);
          break;
        case PayloadOneofCase.VariantUpdated:
          if (VariantUpdated == null) {
            VariantUpdated = new global::BriviVel.Cloud.Variant();
          }
          VariantUpdated.MergeFrom(other.VariantUpdated);
          break;
        case PayloadOneofCase.VariantDeleted:
          if (VariantDeleted == null) {
            VariantDeleted = new global::BriviVel.Cloud.VariantDeletion();
          }
          VariantDeleted.MergeFrom(other.VariantDeleted);
          break;
        case PayloadOneofCase.VariantRated:
          if (VariantRated == null) {
            VariantRated = new global::BriviVel.Cloud.VariantRating();
          }
          VariantRated.MergeFrom(other.VariantRated);
          break;
        case PayloadOneofCase.VariantColorTagged:
          if (VariantColorTagged == null) {
            VariantColorTagged = new global::BriviVel.Cloud.VariantColorTag();
          }
          VariantColorTagged.MergeFrom(other.VariantColorTagged);
          break;
        case PayloadOneofCase.CommentAdded:
          if (CommentAdded == null) {
            CommentAdded = new global::BriviVel.Cloud.Comment();
          }
          CommentAdded.MergeFrom(other.CommentAdded);
          break;
        case PayloadOneofCase.CommentDeleted:
          if (CommentDeleted == null) {
            CommentDeleted = new global::BriviVel.Cloud.CommentDeletion();
          }
          CommentDeleted.MergeFrom(other.CommentDeleted);
          break;
      }
      // Unknown fields from both instances are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tag by tag until ReadTag returns 0 at the end of input. Each known field overwrites or
    /// merges into the current value, so parsing into a non-empty instance acts like MergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed below are kept in _unknownFields rather than dropped, and that
            // includes a known field number arriving with a different wire type, such as field 1
            // as a varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Uuid = input.ReadString();
            break;
          }
          case 18: {
            CloudSessionUuid = input.ReadString();
            break;
          }
          case 26: {
            CreatedAt = input.ReadString();
            break;
          }
          case 34: {
            // Repeated occurrences of field 4 merge into the same User instead of replacing it.
            if (createdBy_ == null) {
              createdBy_ = new global::BriviVel.Cloud.User();
            }
            input.ReadMessage(createdBy_);
            break;
          }
          case 42: {
            // The existing payload is copied into subBuilder only when its case matches. A
            // repeated occurrence of the same field therefore merges, while a field for a
            // different kind starts fresh and, once assigned, replaces the earlier payload. For
            // example, tag 42 followed by tag 82 leaves only CommentAdded set.
            global::BriviVel.Cloud.Variant subBuilder = new global::BriviVel.Cloud.Variant();
            if (payloadCase_ == PayloadOneofCase.VariantAdded) {
              subBuilder.MergeFrom(VariantAdded);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter sets payloadCase_ to VariantAdded.
            VariantAdded = subBuilder;
            break;
          }
          case 50: {
            global::BriviVel.Cloud.Variant subBuilder = new global::BriviVel.Cloud.Variant();
            if (payloadCase_ == PayloadOneofCase.VariantUpdated) {
              subBuilder.MergeFrom(VariantUpdated);
            }
            input.ReadMessage(subBuilder);
            VariantUpdated = subBuilder;
            break;
          }
          case 58: {
            global::BriviVel.Cloud.VariantDeletion subBuilder = new global::BriviVel.Cloud.VariantDeletion();
            if (payloadCase_ == PayloadOneofCase.VariantDeleted) {
              subBuilder.MergeFrom(VariantDeleted);
            }
            input.ReadMessage(subBuilder);
            VariantDeleted = subBuilder;
            break;
          }
          case 66: {
            global::BriviVel.Cloud.VariantRating subBuilder = new global::BriviVel.Cloud.VariantRating();
            if (payloadCase_ == PayloadOneofCase.VariantRated) {
              subBuilder.MergeFrom(VariantRated);
            }
            input.ReadMessage(subBuilder);
            VariantRated = subBuilder;
            break;
          }
          case 74: {
            global::BriviVel.Cloud.VariantColorTag subBuilder = new global::BriviVel.Cloud.VariantColorTag();
            if (payloadCase_ == PayloadOneofCase.VariantColorTagged) {
              subBuilder.MergeFrom(VariantColorTagged);
            }
            input.ReadMessage(subBuilder);
            VariantColorTagged = subBuilder;
            break;
          }
          case 82: {
            global::BriviVel.Cloud.Comment subBuilder = new global::BriviVel.Cloud.Comment();
            if (payloadCase_ == PayloadOneofCase.CommentAdded) {
              subBuilder.MergeFrom(CommentAdded);
            }
            input.ReadMessage(subBuilder);
            CommentAdded = subBuilder;
            break;
          }
          case 90: {
            global::BriviVel.Cloud.CommentDeletion subBuilder = new global::BriviVel.Cloud.CommentDeletion();
            if (payloadCase_ == PayloadOneofCase.CommentDeleted) {
              subBuilder.MergeFrom(CommentDeleted);
            }
            input.ReadMessage(subBuilder);
            CommentDeleted = subBuilder;
            break;
          }
          // Tag 98 is field 12, length-delimited: (12 << 3) | 2.
          case 98: {
            SubscriberUuid = input.ReadString();
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
