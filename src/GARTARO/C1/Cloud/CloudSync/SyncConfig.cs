/*
 * Holds the sync service base address and its endpoint paths.
 */
namespace GARTARO.C1.Cloud.CloudSync;

public static class SyncConfig
{
	public static class ApiConstants
	{
		public const string c_baseURL = "https://sync.photocloud.example";
		public const string c_albumListPath = "/api/v2/albums/list/";
		public const string c_variantsStatePath = "/api/v1/variants/state/";
		public const string c_albumCreatePath = "/api/v1/album/create/";
		public const string c_albumSubmitPath = "/api/v1/album/submit/";
		public const string c_variantUploadPath = "/api/v1/variant/upload/";
		public const string c_blobUploadPath = "/api/v1/blob/upload/";
	}
}
