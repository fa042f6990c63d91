// Stand-in for the cloud services: the album sync service and the blob storage it hands out
// URLs for, its state kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BriviVel.Cloud.Sync.V1;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CloudStandIn
{
    /// <summary>
    /// Keeps albums, submitted album ids, variants and blobs in memory, shared by every caller
    /// whatever email is passed in. The six POST routes run their handlers under m_lock through
    /// ProtoJson.MapPost. BlobUpload only hands back a URL under /blobs/, where PutBlob stores the
    /// body of a PUT and GetBlob returns it.
    /// </summary>
    public class SyncService
    {
        private const string c_blobPath = "/blobs/";
        private const string c_blobTypeHeader = "x-ms-blob-type";
        private const string c_blockBlob = "BlockBlob";

        private readonly List<Album> m_albums = new List<Album>();
        private readonly HashSet<string> m_submittedAlbums = new HashSet<string>();
        private readonly List<Variant> m_variants = new List<Variant>();
        private readonly Dictionary<string, byte[]> m_blobs = new Dictionary<string, byte[]>();
        private readonly object m_lock = new object();

        public void Map(WebApplication argApp)
        {
            ProtoJson.MapPost<AlbumListRequest>(argApp, "/api/v2/albums/list/", m_lock, AlbumList);
            ProtoJson.MapPost<AlbumCreateRequest>(argApp, "/api/v1/album/create/", m_lock, AlbumCreate);
            ProtoJson.MapPost<AlbumSubmitRequest>(argApp, "/api/v1/album/submit/", m_lock, AlbumSubmit);
            ProtoJson.MapPost<VariantsStateRequest>(argApp, "/api/v1/variants/state/", m_lock, VariantsState);
            ProtoJson.MapPost<VariantUploadRequest>(argApp, "/api/v1/variant/upload/", m_lock, VariantUpload);
            ProtoJson.MapPost<BlobUploadRequest>(argApp, "/api/v1/blob/upload/", m_lock, BlobUpload);
            argApp.MapPut(c_blobPath + "{**name}", PutBlob);
            argApp.MapGet(c_blobPath + "{**name}", GetBlob);
        }

        private IResult AlbumList(AlbumListRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            var response = new AlbumListResponse();
            response.Albums.AddRange(m_albums);
            return ProtoJson.Ok(response);
        }

        private IResult AlbumCreate(AlbumCreateRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            Album album = argRequest.Album ?? new Album();
            if (m_albums.Any(a => a.Uuid == album.Uuid))
            {
                return Results.Conflict();
            }
            m_albums.Add(album);
            return ProtoJson.Ok(new AlbumCreateResponse());
        }

        private IResult AlbumSubmit(AlbumSubmitRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            if (!m_albums.Any(a => a.Uuid == argRequest.Uuid))
            {
                return Results.NotFound();
            }
            m_submittedAlbums.Add(argRequest.Uuid);
            return ProtoJson.Ok(new AlbumSubmitResponse());
        }

        private IResult VariantsState(VariantsStateRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            var response = new VariantsStateResponse();
            response.Variants.AddRange(m_variants.Where(v => v.Album == argRequest.Album));
            return ProtoJson.Ok(response);
        }

        /// <summary>
        /// Adds the variant to its album, replacing an earlier upload of the same variant.
        /// </summary>
        private IResult VariantUpload(VariantUploadRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            Variant variant = argRequest.Variant ?? new Variant();
            if (!m_albums.Any(a => a.Uuid == variant.Album))
            {
                return Results.NotFound();
            }
            m_variants.RemoveAll(v => v.Uuid == variant.Uuid);
            m_variants.Add(variant);
            return ProtoJson.Ok(new VariantUploadResponse());
        }

        /// <summary>
        /// Answers the URL on this server where the blob is to be put.
        /// </summary>
        private IResult BlobUpload(BlobUploadRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            string name = Uri.EscapeDataString(argRequest.Uuid) + "/" + Uri.EscapeDataString(argRequest.Filename);
            return ProtoJson.Ok(new BlobUploadResponse { Url = StandInServer.UrlFor(argHttp, c_blobPath + name) });
        }

        private async Task<IResult> PutBlob(HttpRequest argRequest, string name)
        {
            if (argRequest.Headers[c_blobTypeHeader].ToString() != c_blockBlob)
            {
                return Results.BadRequest();
            }
            using (var body = new MemoryStream())
            {
                await argRequest.Body.CopyToAsync(body);
                lock (m_lock)
                {
                    m_blobs[name] = body.ToArray();
                }
            }
            return Results.Created();
        }

        private IResult GetBlob(string name)
        {
            lock (m_lock)
            {
                // Blobs always come back as application/octet-stream, whatever content type the
                // upload gave, unlike Azure Blob Storage, which returns the content type stored
                // with the blob.
                return m_blobs.TryGetValue(name, out byte[] blob) ? Results.Bytes(blob, "application/octet-stream") : Results.NotFound();
            }
        }
    }
}
