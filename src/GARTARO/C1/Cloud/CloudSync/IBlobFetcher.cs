/*
 * Moves blobs to and from a URL through either a file path or a stream; only the path-based
 * download returns a string, and all four take an optional cancellation token.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace GARTARO.C1.Cloud.CloudSync;

public interface IBlobFetcher
{
	Task<string> Download(string argFileUrl, string argOutputFilePath, CancellationToken argCancellationToken = default);

	Task Download(string argFileUrl, Stream argOutputStream, CancellationToken argCancellationToken = default);

	Task Upload(string argFileUrl, string argInputFilePath, CancellationToken argCancellationToken = default);

	Task Upload(string argFileUrl, Stream argInputStream, CancellationToken argCancellationToken = default);
}
