/*
 * Moves files between a local file or stream and a blob URL over HTTP. Downloads GET the URL and
 * copy the body into the output. Uploads PUT the input as a block blob. The file-path overloads
 * only open a FileStream and pass it to the stream overloads, which do the HTTP work and throw on
 * any non-success status. Unless a client is injected, every instance shares the single static
 * client in BlobHttpClient.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace GARTARO.C1.Cloud.CloudSync
{
    public class BlobFetcher : IBlobFetcher
    {
        private readonly HttpClient m_httpClient;

        public BlobFetcher(HttpClient argHttpClient)
        {
            m_httpClient = argHttpClient;
        }

        public BlobFetcher() : this(BlobHttpClient.HttpClient)
        {
        }

        /// <summary>
        /// An existing file is truncated. On failure the file is left behind, possibly partly
        /// written.
        /// </summary>
        public async Task<string> Download(string argFileUrl, string argOutputFilePath, CancellationToken argCancellationToken = default)
        {
            using (FileStream fileStream = new FileStream(argOutputFilePath, FileMode.Create, FileAccess.Write))
            {
                await Download(argFileUrl, fileStream, argCancellationToken);
                return argOutputFilePath;
            }
        }

        public async Task Download(string argFileUrl, Stream argOutputStream, CancellationToken argCancellationToken = default)
        {
            // GetAsync with the default completion option reads the whole body into memory before
            // it returns, so the client's Timeout covers the full transfer, not just the response
            // headers.
            using (HttpResponseMessage response = await m_httpClient.GetAsync(new Uri(argFileUrl), argCancellationToken))
            {
                response.EnsureSuccessStatusCode();

                using (Stream responseStream = await response.Content.ReadAsStreamAsync())
                {
                    await responseStream.CopyToAsync(argOutputStream);
                }
            }
        }

        public async Task Upload(string argFileUrl, string argInputFilePath, CancellationToken argCancellationToken = default)
        {
            using (FileStream fileStream = new FileStream(argInputFilePath, FileMode.Open, FileAccess.Read))
            {
                await Upload(argFileUrl, fileStream, argCancellationToken);
            }
        }

        public async Task Upload(string argFileUrl, Stream argInputStream, CancellationToken argCancellationToken = default)
        {
            using (StreamContent content = new StreamContent(argInputStream))
            {
                // Azure Blob Storage's Put Blob operation requires x-ms-blob-type. BlockBlob makes
                // the PUT replace the whole blob with the content of this stream.
                content.Headers.Add("x-ms-blob-type", "BlockBlob");
                using (HttpResponseMessage response = await m_httpClient.PutAsync(new Uri(argFileUrl), content, argCancellationToken))
                {
                    response.EnsureSuccessStatusCode();
                }
            }
        }
    }

    internal static class BlobHttpClient
    {
        /// <summary>
        /// Every BlobFetcher built with the parameterless constructor shares this client. Its
        /// timeout comes from the download constant, not from the default request timeout that
        /// SyncHttpClient uses.
        /// </summary>
        public static HttpClient HttpClient = new HttpClient()
        {
            Timeout = TimeSpan.FromSeconds(Config.ApiConstants.c_downloadFileRequestTimeoutInSeconds)
        };
    }
}
