/*
 * Collects fixed settings for the live service as constants nested by concern: the base address
 * and relative endpoint paths, retry and status timer intervals with attempt caps, a debounce
 * span, and small and medium image dimensions.
 */
using System.Net.Http;

namespace GARTARO.C1.Cloud.BriviVelLive
{
	public static class LiveConfig
	{
		public static class ApiConstants
		{
			public const string c_baseURL = "https://live.photocloud.example/";
			public const string c_listPath = "api/v1/sessions/list/";
			public const string c_createPath = "api/v1/session/create/";
			public const string c_resumePath = "api/v1/session/resume/";
			public const string c_hydratePath = "api/v1/session/hydrate/";
			public const string c_deletePath = "api/v1/session/delete/";
			public const string c_messagesPath = "api/v1/session/messages/";
			public const string c_statePath = "api/v1/session/state/";
			/// <summary>
			/// {0} is a composite-format placeholder, so this path (like c_projectThumbnailPath)
			/// needs string.Format with one argument before use; used as is, the braces stay in the
			/// URL.
			/// </summary>
			public const string c_thumbnailPath = "api/v1/session/{0}/thumbnail/";
			public const string c_updatePath = "api/v1/session/update/";
			public const string c_emitPath = "api/v1/emit/";
			public const string c_quotaPath = "api/v1/quota/";
			public const string c_projectListPath = "api/v1/projects/list/";
			public const string c_projectThumbnailPath = "api/v1/project/{0}/thumbnail/";
			public const string c_projectCreatePath = "api/v1/project/create/";
			public const string c_projectDeletePath = "api/v1/project/delete/";
			public const string c_projectSessionsListPath = "api/v1/project/sessions/list";
			public const string c_projectStatusPath = "api/v1/project/status/";
			public const string c_bulkCreatePath = "api/v1/bulk/session/create/";
			/// <summary>
			/// These are route fragments rather than api/v1 endpoints; two of them begin with a
			/// slash, so watch for doubled slashes when joining them.
			/// </summary>
			public const string c_projectPath = "project/";
			public const string c_manageAccess = "/manage";
			public const string c_collectionStatusPath = "api/v1/collection/status/";
			public const string c_collection = "collection/";
			public const string c_comments = "/comments/";
		}

		public static class AutoResumeTimerConstants
		{
			/// <summary>
			/// 60000 ms is one minute between attempts, with at most 5 attempts.
			/// </summary>
			public const int c_retryTimerIntervalInMs = 60000;
			public const int c_maximumRetryAttempts = 5;
		}

		public static class DebouncerConstants
		{
			public const int c_timespan = 500;
		}

		public static class ImageSizeConstants
		{
			public const int c_smallImageWidth = 512;
			public const int c_smallImageHeight = 384;
			public const int c_mediumImageWidth = 2560;
			public const int c_mediumImageHeight = 1440;
		}

		public static class RetryTimerConstants
		{
			/// <summary>
			/// 30000 ms is half the auto-resume interval, with the same cap of 5 attempts.
			/// </summary>
			public const int c_retryTimerIntervalInMs = 30000;
			public const int c_failuresThreshold = 20;
			public const int c_maximumRetryAttempts = 5;
		}

		public static class StatusTimerConstants
		{
			public const int c_statusTimerIntervalInMs = 30000;
		}
	}
}
