/*
 * Builds the protobuf file descriptor for the Comment and CommentDeletion messages and ties each
 * of those CLR types to its parser and property names. The static constructor decodes an embedded
 * serialized descriptor and joins it with the User and Variant descriptors it depends on. Message
 * classes reach the result through Descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace BriviVel.Cloud {
  /// <summary>Generated class for cloud.comment</summary>
  public static class CommentReflection {

    #region Descriptor
    /// <summary>File descriptor for live/comment.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property triggers the static constructor first, so callers always see a fully
      // built descriptor rather than null.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first access to Descriptor. Reading UserReflection.Descriptor and
    /// VariantReflection.Descriptor here runs their initializers first, so both dependency
    /// descriptors exist when this one is linked.
    /// </summary>
    static CommentReflection() {
      byte[] descriptorData = System.Convert.FromBase64String(
          string.Concat(
            "ChJsaXZlL2NvbW1lbnQucHJvdG8SEGNhcHR1cmVvbmUuY2xvdWQaD2xpdmUv",
            "dXNlci5wcm90bxoSbGl2ZS92YXJpYW50LnByb3RvIrICCgdDb21tZW50EhIK",
            "BHV1aWQYASABKAlSBHV1aWQSLgoSY2xvdWRfc2Vzc2lvbl91dWlkGAIgASgJ",
            "UhJjbG91ZF9zZXNzaW9uX3V1aWQSIgoMdmFyaWFudF91dWlkGAMgASgJUgx2",
            "YXJpYW50X3V1aWQSHgoKY3JlYXRlZF9hdBgEIAEoCVIKY3JlYXRlZF9hdBIe",
            "CgpkZWxldGVkX2F0GAUgASgJUgpkZWxldGVkX2F0EhIKBHRleHQYBiABKAlS",
            "BHRleHQSMwoHdmFyaWFudBgHIAEoCzIZLmNhcHR1cmVvbmUuY2xvdWQuVmFy",
            "aWFudFIHdmFyaWFudBI2CgpjcmVhdGVkX2J5GAggASgLMhYuY2FwdHVyZW9u",
            "ZS5jbG91ZC5Vc2VyUgpjcmVhdGVkX2J5IlkKD0NvbW1lbnREZWxldGlvbhIi",
            "Cgxjb21tZW50X3V1aWQYASABKAlSDGNvbW1lbnRfdXVpZBIiCgx2YXJpYW50",
            "X3V1aWQYAiABKAlSDHZhcmlhbnRfdXVpZEIgSAH4AQCiAgVDT0NMRKoCEENh",
            "cHR1cmVPbmUuQ2xvdWRiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::BriviVel.Cloud.UserReflection.Descriptor, global::BriviVel.Cloud.VariantReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.Comment), global::BriviVel.Cloud.Comment.Parser, new[]{ "Uuid", "CloudSessionUuid", "VariantUuid", "CreatedAt", "DeletedAt", "Text", "Variant", "CreatedBy" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BriviVel.Cloud.CommentDeletion), global::BriviVel.Cloud.CommentDeletion.Parser, new[]{ "CommentUuid", "VariantUuid" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
#endregion Designer generated code
