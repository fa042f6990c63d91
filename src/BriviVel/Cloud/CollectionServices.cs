/*
 * Defines Protocol Buffers message classes for a cloud service: a paged search response with
 * Variant entries, a page token and an optional nested Results total; a comment-digest request
 * keyed by a session id, and its response listing CommentsDigest entries; and a project-creation
 * request with three strings and a ProjectType enum. Each class is split across partial
 * declarations and follows one pattern: a static parser for reading, a descriptor taken from
 * ServiceReflection, a copy constructor behind Clone, value equality and hashing, paired WriteTo
 * and CalculateSize methods, and two MergeFrom overloads. Writing skips any field that holds its
 * default (zero, empty string, empty list or null sub-message). Reading keeps unrecognised fields
 * in _unknownFields, so they are written back out unchanged. CalculateSize must count exactly the
 * bytes WriteTo emits, so a change to one needs the same change to the other.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;

namespace BriviVel.Cloud
{
    #region Messages

    public sealed partial class SearchStateResponse : IMessage<SearchStateResponse>
    {
        #region Constructors

        /// <summary>
        /// Copy constructor behind Clone. The list is copied through its own Clone, the string
        /// reference is shared (strings are immutable), and Results goes through Results.Clone, so
        /// the copy and the original never share that nested object.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public SearchStateResponse(SearchStateResponse other) : this()
        {
            variants_ = other.variants_.Clone();
            nextPageToken_ = other.nextPageToken_;
            // Results is optional. Without this null check, copying a response that has no Results
            // would throw instead of leaving the copy's Results null.
            results_ = other.results_ != null ? other.results_.Clone() : null;
            // Unknown fields are cloned too, so the copy serializes to the same bytes as the
            // original.
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Field numbers 1, 2 and 3 produce the tag bytes used below, where tag = field number × 8
        /// + wire type. With the length-delimited wire type 2, that gives 10 for Variants, 18 for
        /// NextPageToken and 26 for Results.
        /// </summary>
        public const int VariantsFieldNumber = 1;

        public const int NextPageTokenFieldNumber = 2;
        /// <summary>
        /// The setter rejects null through CheckNotNull, so the Length checks in WriteTo,
        /// CalculateSize and GetHashCode never meet null. The empty string serves as the unset
        /// value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public string NextPageToken { get { return nextPageToken_; } set { nextPageToken_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

        public const int ResultsFieldNumber = 3;
        /// <summary>
        /// Null means there is no Results sub-message. Unlike the string and list fields, this
        /// field has an unset state distinct from its empty value, and equality, hashing and
        /// writing all test for it.
        /// </summary>
        private SearchStateResponse.Types.Results results_;
        /// <summary>
        /// The setter accepts null, which removes the sub-message so the next WriteTo leaves out
        /// tag 26 entirely.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public SearchStateResponse.Types.Results Results { get { return results_; } set { results_ = value; } }

        #endregion
    }
    public sealed partial class SearchStateResponse : IMessage<SearchStateResponse>
    {
        #region Parsers
        #region Static

        /// <summary>
        /// Shared parser. Its factory builds an empty message, which the parser then fills through
        /// MergeFrom(CodedInputStream).
        /// </summary>
        static readonly MessageParser<SearchStateResponse> _parser = new MessageParser<SearchStateResponse>(() => new SearchStateResponse());
        #endregion
        #region Reflection

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static MessageParser<SearchStateResponse> Parser { get { return _parser; } }
        #endregion
        #endregion
        /// <summary>
        /// Holds fields whose tags this class does not handle. It stays null until MergeFieldFrom
        /// first stores something, which is why every use below checks for null.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        #region Fields
        /// <summary>
        /// Looks the descriptor up by position in ServiceReflection's message list, so it depends
        /// on that list's order. The nested Results descriptor is reached through this one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageDescriptor Descriptor { get { return ServiceReflection.Descriptor.MessageTypes[62]; } }

        #region Types

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static partial class Types
        {
            public sealed partial class Results : IMessage<Results>
            {
                #region Parsers

                /// <summary>
                /// Parser for the nested Results message. Like the outer one, it starts from an
                /// empty instance and fills it from the stream.
                /// </summary>
                static readonly MessageParser<Results> _parser = new MessageParser<Results>(() => new Results());

                [System.Diagnostics.DebuggerNonUserCode]
                public static MessageParser<Results> Parser { get { return _parser; } }

                #endregion

                /// <summary>
                /// Unrecognised fields read into a Results. Null until the first one appears.
                /// </summary>
                private UnknownFieldSet _unknownFields;

                /// <summary>
                /// Results is found as the first nested type of the parent descriptor, not in the
                /// file-level message list.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                public static MessageDescriptor Descriptor { get { return SearchStateResponse.Descriptor.NestedTypes[0]; } }

                /// <summary>
                /// Explicit interface member, so code holding only an IMessage can still reach the
                /// static descriptor.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

                #region Constructors

                [System.Diagnostics.DebuggerNonUserCode]
                public Results()
                {
                }

                /// <summary>
                /// Copy constructor. total_ is a value type, so the copy is independent; only the
                /// unknown-field set needs an explicit clone.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                public Results(Results other) : this()
                {
                    total_ = other.total_;
                    _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
                }

                #endregion

                [System.Diagnostics.DebuggerNonUserCode]
                public Results Clone()
                {
                    // Clone goes through the copy constructor, so it copies Total and clones the
                    // unknown fields.
                    return new Results(this);
                }

                #region Properties

                /// <summary>
                /// Field 1 with varint wire type 0 gives tag 8, the byte that WriteTo emits and
                /// MergeFrom matches.
                /// </summary>
                public const int TotalFieldNumber = 1;
                /// <summary>
                /// Zero counts as unset: it is neither written, hashed nor merged.
                /// </summary>
                private uint total_;
                [System.Diagnostics.DebuggerNonUserCode]
                public uint Total { get { return total_; } set { total_ = value; } }

                #endregion

                #region Methods

                /// <inheritdoc />
                [System.Diagnostics.DebuggerNonUserCode]
                public override bool Equals(object other)
                {
                    // The as-cast turns any argument that is not a Results, including null, into
                    // null, and the typed overload answers false for that.
                    return Equals(other as Results);
                }

                /// <inheritdoc />
                [System.Diagnostics.DebuggerNonUserCode]
                public bool Equals(Results other)
                {
                    if (other == null)
                    {
                        return false;
                    }

                    // Same-instance shortcut, which skips the field comparisons.
                    if (ReferenceEquals(other, this))
                    {
                        return true;
                    }

                    // Equal Totals alone are not enough. Two instances with different retained
                    // unknown fields still compare unequal.
                    if (Total != other.Total) return false;
                    return Equals(_unknownFields, other._unknownFields);
                }

                /// <inheritdoc />
                [System.Diagnostics.DebuggerNonUserCode]
                public override int GetHashCode()
                {
                    // The hash starts at 1 and XORs in only fields that are set, so an empty
                    // Results with no unknown fields hashes to 1.
                    int hash = 1;
                    if (Total != 0) hash ^= Total.GetHashCode();
                    if (_unknownFields != null)
                    {
                        hash ^= _unknownFields.GetHashCode();
                    }
                    return hash;
                }

                /// <inheritdoc />
                [System.Diagnostics.DebuggerNonUserCode]
                public override string ToString()
                {
                    // Returns a JSON rendering intended for logs and debugging, not for transport.
                    return JsonFormatter.ToDiagnosticString(this);
                }

                /// <inheritdoc />
                [System.Diagnostics.DebuggerNonUserCode]
                public void WriteTo(CodedOutputStream output)
                {
                    // Only a nonzero Total is written, so a Results holding 0 and no unknown
                    // fields writes no bytes at all.
                    if (Total != 0)
                    {
                        // Example: for Total 300, this writes tag byte 8, then the varint bytes
                        // 0xAC 0x02, three bytes in all.
                        output.WriteRawTag(8);
                        output.WriteUInt32(Total);
                    }
                    if (_unknownFields != null)
                    {
                        // Unknown fields are written after the known field, so a read-then-write
                        // round trip keeps data this class does not handle.
                        _unknownFields.WriteTo(output);
                    }
                }

                /// <inheritdoc />
                [System.Diagnostics.DebuggerNonUserCode]
                public int CalculateSize()
                {
                    int size = 0;
                    if (Total != 0)
                    {
                        // The 1 counts the single tag byte, and ComputeUInt32Size gives the varint
                        // length. For 300 that is 2, so this adds 3, matching the three bytes
                        // WriteTo emits.
                        size += 1 + CodedOutputStream.ComputeUInt32Size(Total);
                    }
                    if (_unknownFields != null)
                    {
                        size += _unknownFields.CalculateSize();
                    }
                    return size;
                }

                /// <inheritdoc />
                [System.Diagnostics.DebuggerNonUserCode]
                public void MergeFrom(Results other)
                {
                    // Merging from null leaves this message unchanged.
                    if (other == null)
                    {
                        return;
                    }
                    // Only a nonzero Total overwrites, so merging from a message holding 0 can
                    // never clear a value already set here.
                    if (other.Total != 0)
                    {
                        Total = other.Total;
                    }
                    // The result is assigned back because this call builds the set when this
                    // side's set is still null.
                    _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
                }

                /// <inheritdoc />
                [System.Diagnostics.DebuggerNonUserCode]
                public void MergeFrom(CodedInputStream input)
                {
                    uint tag;
                    // ReadTag returns 0 at the end of the input, or at the end of the length limit
                    // set when this message is read as a nested one, and that ends the loop.
                    while ((tag = input.ReadTag()) != 0)
                    {
                        switch (tag)
                        {
                            // Unhandled tags, including field 1 sent with a different wire type,
                            // are stored in the unknown fields instead of being dropped.
                            default:
                                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                                break;
                            case 8:
                            {
                                // If tag 8 repeats, the last value wins. A zero read here is
                                // stored, even though WriteTo would then skip it.
                                Total = input.ReadUInt32();
                                break;
                            }
                        }
                    }
                }
                #endregion
            }

        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Fields keep their initializers: an empty Variants list, an empty token and a null
        /// Results.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public SearchStateResponse()
        {
            
        }

        #endregion

        #region Properties
        /// <summary>
        /// Explicit interface member that returns the static descriptor to code holding only an
        /// IMessage.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        /// <summary>
        /// Returns an independent copy built by the copy constructor, including a separate Results.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public SearchStateResponse Clone()
        {
            return new SearchStateResponse(this);
        }

        /// <summary>
        /// Read-only property. Callers add and remove entries through the returned list, which is
        /// the same instance for the object's whole lifetime.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public RepeatedField<Variant> Variants => variants_;

        /// <summary>
        /// readonly keeps the list reference fixed, so parsing and MergeFrom append into it rather
        /// than replacing it.
        /// </summary>
        private readonly RepeatedField<Variant> variants_ = new RepeatedField<Variant>();
        /// <summary>
        /// The empty string means no further page token was set, and it is never written.
        /// </summary>
        private string nextPageToken_ = "";

        #endregion

        #region Methods

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // Non-SearchStateResponse arguments become null and compare unequal.
            return Equals(other as SearchStateResponse);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(SearchStateResponse other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // Compares the two lists' contents in order, so the same Variants in a different order
            // make the messages unequal.
            if (!variants_.Equals(other.variants_)) return false;
            if (NextPageToken != other.NextPageToken) return false;
            // object.Equals treats two null Results as equal, but a null Results and an empty
            // instance as different. That matches the wire, where an empty instance is still
            // written as tag 26 with length 0.
            if (!object.Equals(Results, other.Results)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // The list's hash is always mixed in, even when the list is empty.
            hash ^= variants_.GetHashCode();
            if (NextPageToken.Length != 0) hash ^= NextPageToken.GetHashCode();
            // Only a present Results contributes, matching the presence check in Equals.
            if (results_ != null) hash ^= Results.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Codec pairing tag 10 with Variant.Parser. The same codec serves writing, sizing and
        /// reading, which keeps the three consistent.
        /// </summary>
        static readonly FieldCodec<Variant> _repeated_variants_codec
            = FieldCodec.ForMessage(10, Variant.Parser);

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Each Variant is written as its own tag-10, length-prefixed record, in list order. An
            // empty list writes nothing.
            variants_.WriteTo(output, _repeated_variants_codec);
            if (NextPageToken.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(NextPageToken);
            }
            // A non-null Results is written even when its Total is 0, as tag 26 followed by length
            // 0, so its presence survives a round trip.
            if (results_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Results);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // Sums the tag byte, length prefix and body of every Variant, using the same codec as
            // WriteTo.
            size += variants_.CalculateSize(_repeated_variants_codec);
            if (NextPageToken.Length != 0)
            {
                // Example: for the token "abc", this adds 1 tag byte, 1 length byte and 3 content
                // bytes, 5 in all.
                size += 1 + CodedOutputStream.ComputeStringSize(NextPageToken);
            }
            if (results_ != null)
            {
                // ComputeMessageSize adds the length prefix to Results.CalculateSize. For Total
                // 300 that is 1 + 3 = 4 bytes, so this line adds 5.
                size += 1 + CodedOutputStream.ComputeMessageSize(Results);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(SearchStateResponse other)
        {
            if (other == null)
            {
                return;
            }
            // Variants are appended, not replaced, so merging two pages concatenates their lists.
            variants_.Add(other.variants_);
            // An empty token in other leaves the current token in place.
            if (other.NextPageToken.Length != 0)
            {
                NextPageToken = other.NextPageToken;
            }
            if (other.results_ != null)
            {
                // The Results object is created lazily, so the merge copies field by field into an
                // object owned here instead of taking other's instance.
                if (results_ == null)
                {
                    results_ = new SearchStateResponse.Types.Results();
                }
                // Results.MergeFrom only copies a nonzero Total, so a present but empty Results in
                // other adds presence without changing an existing Total.
                Results.MergeFrom(other.Results);
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    // Each tag-10 record appends one Variant. Records may be spread anywhere in
                    // the input and land in the list in read order.
                    case 10:
                    {
                        variants_.AddEntriesFrom(input, _repeated_variants_codec);
                        break;
                    }
                    case 18:
                    {
                        // A later tag-18 record replaces an earlier token.
                        NextPageToken = input.ReadString();
                        break;
                    }
                    case 26:
                    {
                        // The existing Results is reused, so a second tag-26 record merges into
                        // the first rather than replacing it, just as
                        // MergeFrom(SearchStateResponse) does.
                        if (results_ == null)
                        {
                            results_ = new SearchStateResponse.Types.Results();
                        }
                        // ReadMessage reads the length prefix and limits Results' parsing to that
                        // many bytes. The outer loop then resumes after them.
                        input.ReadMessage(results_);
                        break;
                    }
                }
            }
        }
        #endregion

    }

    #endregion

    #region Messages

    public sealed partial class CommentDigestRequest : IMessage<CommentDigestRequest>
    {
        #region Constructors

        /// <summary>
        /// Copies the session id reference and clones the unknown fields, so the two requests do
        /// not share that mutable set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public CommentDigestRequest(CommentDigestRequest other) : this()
        {
            cloudSessionUuid_ = other.cloudSessionUuid_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Field 1 as a length-delimited string, giving tag 10 in WriteTo and MergeFrom.
        /// </summary>
        public const int CloudSessionUuidFieldNumber = 1;
        /// <summary>
        /// The setter rejects null, keeping the field non-null for the Length checks below. An
        /// empty id means unset.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public string CloudSessionUuid { get { return cloudSessionUuid_; } set { cloudSessionUuid_ = ProtoPreconditions.CheckNotNull(value, "value"); } }
        #endregion
    }
    public sealed partial class CommentDigestRequest : IMessage<CommentDigestRequest>
    {
        #region Parsers
        #region Static

        /// <summary>
        /// Shared parser that fills a fresh empty request from the stream.
        /// </summary>
        static readonly MessageParser<CommentDigestRequest> _parser = new MessageParser<CommentDigestRequest>(() => new CommentDigestRequest());
        #endregion
        #region Reflection

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static MessageParser<CommentDigestRequest> Parser { get { return _parser; } }
        #endregion
        #endregion
        /// <summary>
        /// Unrecognised fields read into this request. Null until one appears.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        #region Fields
        /// <summary>
        /// The descriptor comes from ServiceReflection's message list by position, so it depends on
        /// that ordering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageDescriptor Descriptor { get { return ServiceReflection.Descriptor.MessageTypes[63]; } }
        #endregion

        #region Constructors
        [System.Diagnostics.DebuggerNonUserCode]
        public CommentDigestRequest()
        {
            
        }

        #endregion

        #region Properties
        /// <summary>
        /// Explicit interface member exposing the static descriptor through IMessage.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        /// <summary>
        /// Clone copies through the constructor above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public CommentDigestRequest Clone()
        {
            return new CommentDigestRequest(this);
        }

        /// <summary>
        /// Starts empty, which counts as unset and is not written.
        /// </summary>
        private string cloudSessionUuid_ = "";

        #endregion

        #region Methods

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // Any other type, or null, ends up unequal through the typed overload.
            return Equals(other as CommentDigestRequest);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(CommentDigestRequest other)
        {
            // A null argument is never equal.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // String inequality is an ordinal comparison, so ids that differ only in letter case
            // are unequal.
            if (CloudSessionUuid != other.CloudSessionUuid) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // An empty id adds nothing, so a default request with no unknown fields hashes to 1.
            if (CloudSessionUuid.Length != 0) hash ^= CloudSessionUuid.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // With an empty id and no unknown fields, the request serializes to zero bytes.
            if (CloudSessionUuid.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(CloudSessionUuid);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (CloudSessionUuid.Length != 0)
            {
                // 1 tag byte plus the string's length prefix and content. For example, a
                // 36-character ASCII id gives 1 + 1 + 36 = 38.
                size += 1 + CodedOutputStream.ComputeStringSize(CloudSessionUuid);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CommentDigestRequest other)
        {
            // Merging from null is a no-op.
            if (other == null)
            {
                return;
            }
            // Only a non-empty id overwrites, so merging cannot clear an id that is already set.
            if (other.CloudSessionUuid.Length != 0)
            {
                CloudSessionUuid = other.CloudSessionUuid;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            // Reads until ReadTag returns 0 at the end of the input.
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    // If tag 10 repeats, the last id read wins.
                    case 10:
                    {
                        CloudSessionUuid = input.ReadString();
                        break;
                    }
                }
            }
        }
        #endregion

    }

    #endregion

    #region Messages

    public sealed partial class CommentDigestResponse : IMessage<CommentDigestResponse>
    {
        #region Constructors

        /// <summary>
        /// Copies the list through its Clone and clones the unknown fields, so adding to the copy's
        /// list leaves the original's list unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public CommentDigestResponse(CommentDigestResponse other) : this()
        {
            commentsPerSession_ = other.commentsPerSession_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Field 1 holds repeated messages, written as tag 10 per entry.
        /// </summary>
        public const int CommentsPerSessionFieldNumber = 1;

        #endregion
    }
    public sealed partial class CommentDigestResponse : IMessage<CommentDigestResponse>
    {
        #region Parsers
        #region Static

        /// <summary>
        /// Shared parser that fills a fresh empty response from the stream.
        /// </summary>
        static readonly MessageParser<CommentDigestResponse> _parser = new MessageParser<CommentDigestResponse>(() => new CommentDigestResponse());
        #endregion
        #region Reflection

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static MessageParser<CommentDigestResponse> Parser { get { return _parser; } }
        #endregion
        #endregion
        /// <summary>
        /// Unrecognised fields read into this response. Null until one appears.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        #region Fields
        /// <summary>
        /// Taken from ServiceReflection's message list by position, like the other messages here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageDescriptor Descriptor { get { return ServiceReflection.Descriptor.MessageTypes[64]; } }
        #endregion

        #region Constructors
        [System.Diagnostics.DebuggerNonUserCode]
        public CommentDigestResponse()
        {
            
        }

        #endregion

        #region Properties
        /// <summary>
        /// Explicit interface member exposing the static descriptor through IMessage.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        /// <summary>
        /// Clone copies through the constructor above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public CommentDigestResponse Clone()
        {
            return new CommentDigestResponse(this);
        }

        /// <summary>
        /// Read-only property. Entries are changed through the returned list, which is always the
        /// same instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public RepeatedField<CommentsDigest> CommentsPerSession => commentsPerSession_;

        /// <summary>
        /// readonly, so parsing and merging append into this one list.
        /// </summary>
        private readonly RepeatedField<CommentsDigest> commentsPerSession_ = new RepeatedField<CommentsDigest>();

        #endregion

        #region Methods

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // Non-matching types and null compare unequal.
            return Equals(other as CommentDigestResponse);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(CommentDigestResponse other)
        {
            // A null argument is never equal.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // The lists must hold equal entries in the same order.
            if (!commentsPerSession_.Equals(other.commentsPerSession_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // The list hash is always mixed in, even when the list is empty.
            hash ^= commentsPerSession_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            // JSON text for diagnostics only.
            return JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Codec pairing tag 10 with CommentsDigest.Parser. It is shared by WriteTo, CalculateSize
        /// and MergeFrom, so their framing agrees.
        /// </summary>
        static readonly FieldCodec<CommentsDigest> _repeated_commentsPerSession_codec
            = FieldCodec.ForMessage(10, CommentsDigest.Parser);

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Writes one tag-10, length-prefixed record per CommentsDigest. An empty list writes
            // nothing.
            commentsPerSession_.WriteTo(output, _repeated_commentsPerSession_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // Counts every entry's tag, length prefix and body, using the same codec as WriteTo.
            size += commentsPerSession_.CalculateSize(_repeated_commentsPerSession_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CommentDigestResponse other)
        {
            // Merging from null is a no-op.
            if (other == null)
            {
                return;
            }
            // Entries from other are appended after the existing ones, never replacing them.
            commentsPerSession_.Add(other.commentsPerSession_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Reads until ReadTag returns 0.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Unhandled tags are kept for re-serialization.
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                    {
                        // Each tag-10 record appends one CommentsDigest, in the order it was read.
                        commentsPerSession_.AddEntriesFrom(input, _repeated_commentsPerSession_codec);
                        break;
                    }
                }
            }
        }
        #endregion

    }

    #endregion

    #region Messages

    public sealed partial class ProjectCreateRequest : IMessage<ProjectCreateRequest>
    {
        #region Constructors

        /// <summary>
        /// Copies all four values. The strings are immutable and the enum is a value type, so only
        /// the unknown fields need cloning.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ProjectCreateRequest(ProjectCreateRequest other) : this()
        {
            resourceUuid_ = other.resourceUuid_;
            documentName_ = other.documentName_;
            displayName_ = other.displayName_;
            projectType_ = other.projectType_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Fields 1 to 3 are strings with tags 10, 18 and 26. Field 4, the enum, uses varint wire
        /// type 0, giving 4 × 8 + 0 = 32.
        /// </summary>
        public const int ResourceUuidFieldNumber = 1;
        /// <summary>
        /// All three string setters reject null through CheckNotNull, so the Length checks below
        /// are safe from a null dereference. An empty string means unset.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public string ResourceUuid { get { return resourceUuid_; } set { resourceUuid_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

        public const int DocumentNameFieldNumber = 2;
        [System.Diagnostics.DebuggerNonUserCode]
        public string DocumentName { get { return documentName_; } set { documentName_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

        public const int DisplayNameFieldNumber = 3;
        [System.Diagnostics.DebuggerNonUserCode]
        public string DisplayName { get { return displayName_; } set { displayName_ = ProtoPreconditions.CheckNotNull(value, "value"); } }

        public const int ProjectTypeFieldNumber = 4;
        /// <summary>
        /// The enum value 0 is the default and counts as unset: it is not written, hashed or
        /// merged.
        /// </summary>
        private ProjectType projectType_;
        [System.Diagnostics.DebuggerNonUserCode]
        public ProjectType ProjectType { get { return projectType_; } set { projectType_ = value; } }
        #endregion
    }
    public sealed partial class ProjectCreateRequest : IMessage<ProjectCreateRequest>
    {
        #region Parsers
        #region Static

        /// <summary>
        /// Shared parser that fills a fresh empty request from the stream.
        /// </summary>
        static readonly MessageParser<ProjectCreateRequest> _parser = new MessageParser<ProjectCreateRequest>(() => new ProjectCreateRequest());
        #endregion
        #region Reflection

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static MessageParser<ProjectCreateRequest> Parser { get { return _parser; } }
        #endregion
        #endregion
        /// <summary>
        /// Unrecognised fields read into this request. Null until one appears.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        #region Fields
        /// <summary>
        /// Taken from ServiceReflection's message list by position.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageDescriptor Descriptor { get { return ServiceReflection.Descriptor.MessageTypes[65]; } }
        #endregion

        #region Constructors
        [System.Diagnostics.DebuggerNonUserCode]
        public ProjectCreateRequest()
        {
            
        }

        #endregion

        #region Properties
        /// <summary>
        /// Explicit interface member exposing the static descriptor through IMessage.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        /// <summary>
        /// Clone copies all four fields through the constructor above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ProjectCreateRequest Clone()
        {
            return new ProjectCreateRequest(this);
        }

        /// <summary>
        /// These three strings start empty, which is their unset value.
        /// </summary>
        private string resourceUuid_ = "";
        private string documentName_ = "";
        private string displayName_ = "";

        #endregion

        #region Methods

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // Non-matching types and null compare unequal.
            return Equals(other as ProjectCreateRequest);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(ProjectCreateRequest other)
        {
            // A null argument is never equal.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // Checks run in field order and stop at the first difference. All comparisons are
            // ordinal for the strings and numeric for the enum.
            if (ResourceUuid != other.ResourceUuid) return false;
            if (DocumentName != other.DocumentName) return false;
            if (DisplayName != other.DisplayName) return false;
            if (ProjectType != other.ProjectType) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Only set fields are mixed in, so a request with every field at its default and no
            // unknown fields hashes to 1.
            int hash = 1;
            if (ResourceUuid.Length != 0) hash ^= ResourceUuid.GetHashCode();
            if (DocumentName.Length != 0) hash ^= DocumentName.GetHashCode();
            if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
            // Compares the enum against its zero value, the same test WriteTo and MergeFrom use.
            if (ProjectType != 0) hash ^= ProjectType.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            // JSON text for diagnostics only.
            return JsonFormatter.ToDiagnosticString(this);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Fields are written in ascending field number, each only when set. An all-default
            // request writes nothing.
            if (ResourceUuid.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ResourceUuid);
            }
            if (DocumentName.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(DocumentName);
            }
            if (DisplayName.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(DisplayName);
            }
            // An enum holding 0 is skipped, so a reader sees the same default without any bytes on
            // the wire.
            if (ProjectType != 0)
            {
                output.WriteRawTag(32);
                // The enum is written through its integer value as a varint, so numbers outside
                // the declared members are written as they are.
                output.WriteEnum((int) ProjectType);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            // Each term below is 1 tag byte plus the value's encoded length. This must match
            // WriteTo field for field.
            int size = 0;
            if (ResourceUuid.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(ResourceUuid);
            }
            if (DocumentName.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(DocumentName);
            }
            if (DisplayName.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(DisplayName);
            }
            if (ProjectType != 0)
            {
                // ComputeEnumSize gives the varint length of the integer. Values 1 to 127 take 1
                // byte, so such a type adds 2, while a negative value takes 10 bytes.
                size += 1 + CodedOutputStream.ComputeEnumSize((int) ProjectType);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(ProjectCreateRequest other)
        {
            // Merging from null is a no-op.
            if (other == null)
            {
                return;
            }
            // Each field overwrites only when other has it set, so merging cannot reset a field to
            // empty or 0.
            if (other.ResourceUuid.Length != 0)
            {
                ResourceUuid = other.ResourceUuid;
            }
            if (other.DocumentName.Length != 0)
            {
                DocumentName = other.DocumentName;
            }
            if (other.DisplayName.Length != 0)
            {
                DisplayName = other.DisplayName;
            }
            if (other.ProjectType != 0)
            {
                ProjectType = other.ProjectType;
            }
            // Unknown fields from both sides are combined. The result is assigned back because a
            // set may be created here.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <inheritdoc />
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Reads until ReadTag returns 0.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Unhandled tags, including a known field number with an unexpected wire type,
                    // are kept in the unknown fields.
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    // For each string field, a repeated tag keeps the last value read.
                    case 10:
                    {
                        ResourceUuid = input.ReadString();
                        break;
                    }
                    case 18:
                    {
                        DocumentName = input.ReadString();
                        break;
                    }
                    case 26:
                    {
                        DisplayName = input.ReadString();
                        break;
                    }
                    case 32:
                    {
                        // The raw integer is cast without checking that it names a declared
                        // member, so unknown enum numbers are kept and written back unchanged. It
                        // is assigned to the field directly, which has the same effect as the
                        // property setter.
                        projectType_ = (ProjectType) input.ReadEnum();
                        break;
                    }
                }
            }
        }
        #endregion

    }

    #endregion

}
