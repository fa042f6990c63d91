/*
 * Builds and holds the protobuf reflection descriptor for the sync service's request and response
 * messages, exposed through a read-only property. The static constructor decodes an embedded
 * Base64 descriptor, links it to the variant descriptor it imports, and registers each message's
 * CLR type with its parser and property names. Reading VariantReflection.Descriptor during that
 * construction makes the imported descriptor's own static initialization run first, so its
 * descriptor is ready to be linked.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace BriviVel.Cloud.Sync {

  /// <summary>Holder for reflection information generated from sync/service.proto</summary>
  public static class ServiceReflection {

    #region Descriptor
    /// <summary>File descriptor for sync/service.proto</summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// The runtime runs the static constructor before the first access to this property, and that
    /// constructor is what assigns the backing field.
    /// </summary>
    public static pbr::FileDescriptor Descriptor => descriptor;

    /// <summary>
    /// The runtime runs this once per application domain, even when several threads touch the class
    /// at the same moment. If anything in it throws, every later use of the class fails with
    /// TypeInitializationException.
    /// </summary>
    static ServiceReflection() {
      // The concatenated pieces form a single Base64 text holding the serialized file descriptor,
      // so editing any piece changes the decoded bytes. Malformed Base64 makes FromBase64String
      // throw FormatException, which then surfaces as a type initialization failure.
      byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChJzeW5jL3NlcnZpY2UucHJvdG8SFWNhcHR1cmVvbmUuY2xvdWQuc3luYxoS",
            "c3luYy92YXJpYW50LnByb3RvIkMKEUJsb2JVcGxvYWRSZXF1ZXN0EhIKBHV1",
            "aWQYASABKAlSBHV1aWQSGgoIZmlsZW5hbWUYAiABKAlSCGZpbGVuYW1lIiYK",
            "EkJsb2JVcGxvYWRSZXNwb25zZRIQCgN1cmwYASABKAlSA3VybCJQChRWYXJp",
            "YW50VXBsb2FkUmVxdWVzdBI4Cgd2YXJpYW50GAEgASgLMh4uY2FwdHVyZW9u",
            "ZS5jbG91ZC5zeW5jLlZhcmlhbnRSB3ZhcmlhbnQiFwoVVmFyaWFudFVwbG9h",
            "ZFJlc3BvbnNlIioKFFZhcmlhbnREZWxldGVSZXF1ZXN0EhIKBHV1aWQYASAB",
            "KAlSBHV1aWQiFwoVVmFyaWFudERlbGV0ZVJlc3BvbnNlIlYKFFZhcmlhbnRz",
            "U3RhdGVSZXF1ZXN0EhQKBWFsYnVtGAEgASgJUgVhbGJ1bRIoCg9uZXh0X3Bh",
            "Z2VfdG9rZW4YAiABKAlSD25leHRfcGFnZV90b2tlbiJ9ChVWYXJpYW50c1N0",
            "YXRlUmVzcG9uc2USOgoIdmFyaWFudHMYASADKAsyHi5jYXB0dXJlb25lLmNs",
            "b3VkLnN5bmMuVmFyaWFudFIIdmFyaWFudHMSKAoPbmV4dF9wYWdlX3Rva2Vu",
            "GAIgASgJUg9uZXh0X3BhZ2VfdG9rZW4iSAoSQWxidW1DcmVhdGVSZXF1ZXN0",
            "EjIKBWFsYnVtGAEgASgLMhwuY2FwdHVyZW9uZS5jbG91ZC5zeW5jLkFsYnVt",
            "UgVhbGJ1bSIVChNBbGJ1bUNyZWF0ZVJlc3BvbnNlIigKEkFsYnVtRGVsZXRl",
            "UmVxdWVzdBISCgR1dWlkGAEgASgJUgR1dWlkIhUKE0FsYnVtRGVsZXRlUmVz",
            "cG9uc2UiPQoRQWxidW1TdGF0ZVJlcXVlc3QSKAoPbmV4dF9wYWdlX3Rva2Vu",
            "GAEgASgJUg9uZXh0X3BhZ2VfdG9rZW4idAoSQWxidW1TdGF0ZVJlc3BvbnNl",
            "EjQKBmFsYnVtcxgBIAMoCzIcLmNhcHR1cmVvbmUuY2xvdWQuc3luYy5BbGJ1",
            "bVIGYWxidW1zEigKD25leHRfcGFnZV90b2tlbhgCIAEoCVIPbmV4dF9wYWdl",
            "X3Rva2VuQiZIAfgBAKICBkNPU1lOQ6oCFUNhcHR1cmVPbmUuQ2xvdWQuU3lu",
            "Y2IGcHJvdG8z"));
      // The dependency array must hold the descriptors of the files this one imports. The fourteen
      // type entries are matched by position to the message types in the decoded descriptor, so
      // their order must follow it. Within an entry, property names map in order to fields, so
      // VariantsStateRequest binds Album to its first field and NextPageToken to its second. A
      // null name list, as on the delete and upload responses, registers no field properties. The
      // leading null means the file declares no top-level enums.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] {
            global::BriviVel.Cloud.Sync.VariantReflection.Descriptor},
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.BlobUploadRequest), global::BriviVel.Cloud.Sync.BlobUploadRequest.Parser, new[]{ "Uuid", "Filename" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.BlobUploadResponse), global::BriviVel.Cloud.Sync.BlobUploadResponse.Parser, new[]{ "Url" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.VariantUploadRequest), global::BriviVel.Cloud.Sync.VariantUploadRequest.Parser, new[]{ "Variant" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.VariantUploadResponse), global::BriviVel.Cloud.Sync.VariantUploadResponse.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.VariantDeleteRequest), global::BriviVel.Cloud.Sync.VariantDeleteRequest.Parser, new[]{ "Uuid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.VariantDeleteResponse), global::BriviVel.Cloud.Sync.VariantDeleteResponse.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.VariantsStateRequest), global::BriviVel.Cloud.Sync.VariantsStateRequest.Parser, new[]{ "Album", "NextPageToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.VariantsStateResponse), global::BriviVel.Cloud.Sync.VariantsStateResponse.Parser, new[]{ "Variants", "NextPageToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.AlbumCreateRequest), global::BriviVel.Cloud.Sync.AlbumCreateRequest.Parser, new[]{ "Album" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.AlbumCreateResponse), global::BriviVel.Cloud.Sync.AlbumCreateResponse.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.AlbumDeleteRequest), global::BriviVel.Cloud.Sync.AlbumDeleteRequest.Parser, new[]{ "Uuid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.AlbumDeleteResponse), global::BriviVel.Cloud.Sync.AlbumDeleteResponse.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.AlbumStateRequest), global::BriviVel.Cloud.Sync.AlbumStateRequest.Parser, new[]{ "NextPageToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Sync.AlbumStateResponse), global::BriviVel.Cloud.Sync.AlbumStateResponse.Parser, new[]{ "Albums", "NextPageToken" }, null, null, null)
          }));
    }
    #endregion

  }}

#endregion Designer generated code
