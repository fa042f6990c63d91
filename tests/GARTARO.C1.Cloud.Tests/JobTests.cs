/*
 * Integration tests that run each job of the library the way a caller would, against the HTTP
 * server held by StandInFixture. Because the class is in the StandInCollection collection, xunit
 * gives its tests one shared fixture and does not run them in parallel with each other. Every test
 * gets its fetchers from the fixture and makes its own sessions, projects, albums and blobs with
 * fresh GUIDs, so data left by other tests does not change the asserts. Calls are chained in the
 * order the server needs: create before resume or emit, and delete before checking that a lookup
 * now gives notFound.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriviVel.Cloud;
using CloudStandIn;
using GARTARO.C1.Cloud.BriviVelLive;
using GARTARO.C1.Cloud.CloudSync;
using GARTARO.C1.Cloud.Fetcher;
using GARTARO.C1.Cloud.Instructions;
using GARTARO.C1.Cloud.Touring;
using GARTARO.C1.IdentityManagement;
using GARTARO.C1.IdentityManagement.ActivationResults;
using Newtonsoft.Json.Linq;
using Xunit;
using Sync = BriviVel.Cloud.Sync.V1;
using LiveTokenFetcher = GARTARO.C1.Cloud.BriviVelLive.Fetcher.TokenFetcher;

namespace GARTARO.C1.Cloud.Tests
{
    /// <summary>
    /// One test a job, through the library as its caller joins it, against the stand-in.
    /// </summary>
    [Collection(StandInCollection.Name)]
    public class JobTests
    {
        /// <summary>
        /// Injected by xunit and shared by every test in the collection, so the same server and
        /// token setup serve them all.
        /// </summary>
        private readonly StandInFixture m_fixture;

        public JobTests(StandInFixture argFixture)
        {
            m_fixture = argFixture;
        }

        /// <summary>
        /// Every session gets a new CollectionUuid, so no two sessions share a collection unless a
        /// test reuses one on purpose, as BulkCreate does. When argOnMessage is given, it receives
        /// the messages pushed for the session.
        /// </summary>
        private static Task<CreateResponse> Create(ILiveFetcher argFetcher, string argResourceUuid, Action<Message> argOnMessage = null)
        {
            var request = new CreateRequest
            {
                ResourceUuid = argResourceUuid,
                CollectionUuid = Guid.NewGuid().ToString(),
                DisplayName = "Shoot",
                ExpirationInDays = 3
            };
            return Callbacks.Succeeds<CreateResponse>((s, e) => argFetcher.Create(request, s, e, argOnMessage, null));
        }

        private static Message VariantAdded(string argVariantUuid)
        {
            // Builds the message that adds a variant, which the session state and message log are
            // expected to reflect.
            return new Message { VariantAdded = new Variant { Uuid = argVariantUuid } };
        }

        [Fact]
        public async Task LiveSessions_CreateResumeHydrateUpdateDelete()
        {
            // The fetchers from the fixture are disposable, and using releases each one, along
            // with any push connection it holds, when the test ends.
            using var fetcher = m_fixture.LiveFetcher();
            CreateResponse created = await Create(fetcher, Guid.NewGuid().ToString());
            string uuid = created.CloudSession.Uuid;
            // CreatedBy is filled from the identity the fixture signs in with, not from the
            // request.
            Assert.Equal("reviewer@example.com", created.CloudSession.CreatedBy.Email);
            // A create also returns where the push connection is opened, so that URL must not be
            // empty.
            Assert.False(string.IsNullOrEmpty(created.Signalr.Url));

            var resume = new ResumeRequest { CloudSessionUuid = uuid };
            ResumeResponse resumed = await Callbacks.Succeeds<ResumeResponse>((s, e) => fetcher.Resume(resume, s, e, null, null));
            Assert.Equal("Shoot", resumed.CloudSession.DisplayName);
            // Hydrate takes the same ResumeRequest as Resume but no message callback, and returns
            // the same session.
            ResumeResponse hydrated = await Callbacks.Succeeds<ResumeResponse>((s, e) => fetcher.Hydrate(resume, s, e));
            Assert.Equal(uuid, hydrated.CloudSession.Uuid);

            UpdateResponse updated = await Callbacks.Succeeds<UpdateResponse>((s, e) =>
                fetcher.Update(new UpdateRequest { CloudSessionUuid = uuid, DisplayName = "Renamed" }, s, e));
            Assert.Equal("Renamed", updated.CloudSession.DisplayName);

            await Callbacks.Succeeds<DeleteResponse>((s, e) => fetcher.Delete(new DeleteRequest { CloudSessionUuid = uuid }, s, e));
            // Once the session is deleted, hydrating it must fail with notFound.
            CloudFetcherError error = await Callbacks.Fails<ResumeResponse>((s, e) => fetcher.Hydrate(resume, s, e));
            Assert.Equal(ErrorCode.notFound, error.ErrorCode);
        }

        [Fact]
        public async Task Browsing_ListThumbnailStateMessagesCollectionStatus()
        {
            using var fetcher = m_fixture.LiveFetcher();
            string resource = Guid.NewGuid().ToString();
            CloudSession session = (await Create(fetcher, resource)).CloudSession;
            // A second session under a different resource, so the resource filter below has
            // something to leave out.
            await Create(fetcher, Guid.NewGuid().ToString());
            foreach (string variant in new[] { "a", "b" })
            {
                await Callbacks.Succeeds<EmitResponse>((s, e) =>
                    fetcher.Emit(new EmitRequest { CloudSessionUuid = session.Uuid, Message = VariantAdded(variant) }, s, e));
            }
            // After a and b are added and a is deleted, the state should hold only b, while the
            // log keeps all three messages.
            var deletion = new Message { VariantDeleted = new VariantDeletion { VariantUuid = "a" } };
            await Callbacks.Succeeds<EmitResponse>((s, e) => fetcher.Emit(new EmitRequest { CloudSessionUuid = session.Uuid, Message = deletion }, s, e));

            CloudSessionListResponse list = await Callbacks.Succeeds<CloudSessionListResponse>((s, e) =>
                fetcher.List(new CloudSessionListRequest { ResourceUuid = resource }, s, e, CancellationToken.None));
            // Assert.Single shows the list is filtered by ResourceUuid, since the other session
            // does not appear.
            Assert.Equal(session.Uuid, Assert.Single(list.CloudSessions).Uuid);

            byte[] thumbnail = await Callbacks.Succeeds<byte[]>((s, e) => fetcher.Thumbnail(session.Uuid, s, e, CancellationToken.None));
            // The thumbnail is checked only by its first four bytes, which match the PNG file
            // signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, thumbnail.Take(4));

            StateResponse state = await Callbacks.Succeeds<StateResponse>((s, e) =>
                fetcher.State(new StateRequest { CloudSessionUuid = session.Uuid }, s, e));
            Assert.Equal("b", Assert.Single(state.Variants).Uuid);

            MessagesResponse all = await Callbacks.Succeeds<MessagesResponse>((s, e) =>
                fetcher.Messages(new MessagesRequest { CloudSessionUuid = session.Uuid }, s, e));
            // Three messages: two additions and one deletion.
            Assert.Equal(3, all.Messages.Count);
            // Since is exclusive: asking from the first message's Uuid returns the other two, in
            // the same order.
            MessagesResponse since = await Callbacks.Succeeds<MessagesResponse>((s, e) =>
                fetcher.Messages(new MessagesRequest { CloudSessionUuid = session.Uuid, Since = all.Messages[0].Uuid }, s, e));
            Assert.Equal(all.Messages.Skip(1), since.Messages);

            CollectionStatusResponse status = await Callbacks.Succeeds<CollectionStatusResponse>((s, e) =>
                fetcher.CollectionStatus(new CollectionStatusRequest { CollectionUuid = session.CollectionUuid }, s, e));
            Assert.Equal(session.Uuid, status.CloudSession.Uuid);
        }

        [Fact]
        public async Task BulkCreate_SharesNewCollectionsAndRefusesSharedOnes()
        {
            using var fetcher = m_fixture.LiveFetcher();
            // Created first, so its collection is already taken when the bulk request names it
            // again.
            CloudSession shared = (await Create(fetcher, Guid.NewGuid().ToString())).CloudSession;
            var request = new BulkSessionCreateRequest { ResourceUuid = Guid.NewGuid().ToString() };
            request.CollectionList.Add(new BulkSessionCreateRequest.Types.Collection { CollectionUuid = Guid.NewGuid().ToString(), DisplayName = "New" });
            request.CollectionList.Add(new BulkSessionCreateRequest.Types.Collection { CollectionUuid = shared.CollectionUuid, DisplayName = "Old" });

            BulkSessionCreateResponse response = await Callbacks.Succeeds<BulkSessionCreateResponse>((s, e) => fetcher.BulkCreate(request, s, e));

            // Each entry has its own status, in request order: 200 for the new collection and 409
            // for the one already shared. The bulk call as a whole still succeeds.
            Assert.Equal(new uint[] { 200, 409 }, response.CloudSessionList.Select(c => c.StatusCode));
            Assert.Equal("New", response.CloudSessionList[0].CloudSession.DisplayName);
        }

        [Fact]
        public async Task Projects_CreateListThumbnailStatusDelete()
        {
            using var fetcher = m_fixture.LiveFetcher();
            string resource = Guid.NewGuid().ToString();
            ProjectCreateResponse created = await Callbacks.Succeeds<ProjectCreateResponse>((s, e) => fetcher.ProjectCreate(
                new ProjectCreateRequest { ResourceUuid = resource, DisplayName = "Picks", ProjectType = ProjectType.Favorites }, s, e));
            string uuid = created.CloudProject.Uuid;

            ProjectListResponse list = await Callbacks.Succeeds<ProjectListResponse>((s, e) =>
                fetcher.ProjectList(new ProjectListRequest(), s, e, CancellationToken.None));
            // The list request has no filter, so projects from other tests may also appear, and
            // only this one's presence is checked.
            Assert.Contains(list.Projects, p => p.Uuid == uuid);
            await Callbacks.Succeeds<byte[]>((s, e) => fetcher.ProjectThumbnail(uuid, s, e, CancellationToken.None));
            // Status finds the project by its resource and type, not by its Uuid.
            ProjectStatusResponse status = await Callbacks.Succeeds<ProjectStatusResponse>((s, e) => fetcher.ProjectStatus(
                new ProjectStatusRequest { ResourceUuid = resource, ProjectType = ProjectType.Favorites }, s, e));
            Assert.Equal(uuid, status.CloudProject.Uuid);

            await Callbacks.Succeeds<ProjectDeleteResponse>((s, e) => fetcher.ProjectDelete(new ProjectDeleteRequest { ProjectUuid = uuid }, s, e));
            // After the delete, the project's thumbnail must fail with notFound.
            CloudFetcherError error = await Callbacks.Fails<byte[]>((s, e) => fetcher.ProjectThumbnail(uuid, s, e, CancellationToken.None));
            Assert.Equal(ErrorCode.notFound, error.ErrorCode);
        }

        [Fact]
        public async Task Push_MessageReachesCallerUntilDelete()
        {
            // Push callbacks may run off the test thread, so every read or write of these lists is
            // done under its own lock.
            var first = new List<Message>();
            var second = new List<Message>();
            using var firstFetcher = m_fixture.LiveFetcher();
            using var secondFetcher = m_fixture.LiveFetcher();
            CloudSession firstSession = (await Create(firstFetcher, Guid.NewGuid().ToString(), m => { lock (first) first.Add(m); })).CloudSession;

            // The hub connection opens in the background after Create, so emit until one arrives.
            for (int attempt = 0; attempt < 50 && first.Count == 0; attempt++)
            {
                await Callbacks.Succeeds<EmitResponse>((s, e) =>
                    firstFetcher.Emit(new EmitRequest { CloudSessionUuid = firstSession.Uuid, Message = VariantAdded("pushed") }, s, e));
                // With at most 50 attempts 200 ms apart, the wait for the first push is about ten
                // seconds plus the time the calls take.
                await Task.Delay(200);
            }
            Message received;
            // If nothing arrived in any attempt, First throws and the test fails.
            lock (first) received = first.First();
            Assert.Equal("pushed", received.VariantAdded.Uuid);
            // The server stamps the pushed message with the session it belongs to.
            Assert.Equal(firstSession.Uuid, received.CloudSessionUuid);

            await Callbacks.Succeeds<DeleteResponse>((s, e) => firstFetcher.Delete(new DeleteRequest { CloudSessionUuid = firstSession.Uuid }, s, e));
            int before;
            // Snapshot taken after the delete, so later growth of first would mean the deleted
            // session was still being pushed to.
            lock (first) before = first.Count;
            // A second session on its own fetcher, whose delivery also gives a stray push to first
            // time to arrive.
            CloudSession secondSession = (await Create(secondFetcher, Guid.NewGuid().ToString(), m => { lock (second) second.Add(m); })).CloudSession;
            await Callbacks.Succeeds<EmitResponse>((s, e) =>
                secondFetcher.Emit(new EmitRequest { CloudSessionUuid = secondSession.Uuid, Message = VariantAdded("later") }, s, e));
            // Waits up to 50 × 100 ms for the second session's message.
            for (int wait = 0; wait < 50 && second.Count == 0; wait++)
            {
                await Task.Delay(100);
            }
            lock (second) Assert.Single(second);
            // The first list must not have grown after its session was deleted.
            lock (first) Assert.Equal(before, first.Count);
        }

        [Fact]
        public async Task Sync_AlbumsVariantsAndBlobUploadRequest()
        {
            // The sync fetcher uses the Sync.V1 album, variant and blob messages instead of the
            // live-session ones.
            using var fetcher = m_fixture.SyncFetcher();
            string album = Guid.NewGuid().ToString();
            await Callbacks.Succeeds<Sync.AlbumCreateResponse>((s, e) =>
                fetcher.AlbumCreate(new Sync.AlbumCreateRequest { Album = new Sync.Album { Uuid = album, Name = "Wedding" } }, s, e));
            Sync.AlbumListResponse albums = await Callbacks.Succeeds<Sync.AlbumListResponse>((s, e) => fetcher.AlbumList(new Sync.AlbumListRequest(), s, e));
            Assert.Contains(albums.Albums, a => a.Uuid == album && a.Name == "Wedding");
            // Submits the album before any variant is uploaded into it.
            await Callbacks.Succeeds<Sync.AlbumSubmitResponse>((s, e) => fetcher.AlbumSubmit(new Sync.AlbumSubmitRequest { Uuid = album }, s, e));

            await Callbacks.Succeeds<Sync.VariantUploadResponse>((s, e) =>
                fetcher.VariantUpload(new Sync.VariantUploadRequest { Variant = new Sync.Variant { Uuid = "v1", Album = album } }, s, e));
            Sync.VariantsStateResponse state = await Callbacks.Succeeds<Sync.VariantsStateResponse>((s, e) =>
                fetcher.VariantsState(new Sync.VariantsStateRequest { Album = album }, s, e));
            // The variant uploaded under the album is the only one in that album's state.
            Assert.Equal("v1", Assert.Single(state.Variants).Uuid);

            Sync.BlobUploadResponse blob = await Callbacks.Succeeds<Sync.BlobUploadResponse>((s, e) =>
                fetcher.BlobUpload(new Sync.BlobUploadRequest { Uuid = "v1", Filename = "v1.jpg" }, s, e));
            // The upload URL points back at the fixture's server, so BlobFetcher can use it
            // directly.
            Assert.StartsWith(m_fixture.Server.BaseAddress.ToString(), blob.Url);
        }

        [Fact]
        public async Task Blob_UploadAndDownloadFileAndStream()
        {
            using var sync = m_fixture.SyncFetcher();
            // A plain HttpClient with no base address is enough, because the upload URLs are
            // absolute.
            var blobs = new BlobFetcher(new HttpClient());
            string fileUrl = (await Callbacks.Succeeds<Sync.BlobUploadResponse>((s, e) =>
                sync.BlobUpload(new Sync.BlobUploadRequest { Uuid = Guid.NewGuid().ToString(), Filename = "a.jpg" }, s, e))).Url;
            string streamUrl = (await Callbacks.Succeeds<Sync.BlobUploadResponse>((s, e) =>
                sync.BlobUpload(new Sync.BlobUploadRequest { Uuid = Guid.NewGuid().ToString(), Filename = "b.jpg" }, s, e))).Url;
            // Two temp files; the finally block deletes both even if an assert fails.
            string source = Path.GetTempFileName();
            string target = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(source, new byte[] { 1, 2, 3 });
                await blobs.Upload(fileUrl, source);
                // The same fetcher uploads from a file path and from a stream, each to its own
                // URL.
                await blobs.Upload(streamUrl, new MemoryStream(new byte[] { 4, 5 }));

                // Downloading to a path returns that path once the bytes are written there.
                Assert.Equal(target, await blobs.Download(fileUrl, target));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(target));
                var output = new MemoryStream();
                await blobs.Download(streamUrl, output);
                Assert.Equal(new byte[] { 4, 5 }, output.ToArray());
            }
            finally
            {
                File.Delete(source);
                File.Delete(target);
            }
        }

        /// <summary>
        /// Points the tour and instruction requests, which name their own host, at the stand-in.
        /// </summary>
        private class ToStandIn : DelegatingHandler
        {
            private readonly Uri m_baseAddress;

            /// <summary>
            /// The inner HttpClientHandler performs the real send once the address has been
            /// rewritten.
            /// </summary>
            public ToStandIn(Uri argBaseAddress) : base(new HttpClientHandler())
            {
                m_baseAddress = argBaseAddress;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage argRequest, CancellationToken argCancellationToken)
            {
                // Keeps the path and query but swaps in the fixture server's scheme, host and
                // port; since PathAndQuery starts with "/", a request for /a?b=1 goes to that path
                // on the server, replacing any path in the base address.
                argRequest.RequestUri = new Uri(m_baseAddress, argRequest.RequestUri.PathAndQuery);
                return base.SendAsync(argRequest, argCancellationToken);
            }
        }

        /// <summary>
        /// Fixed answers for the tour fields, while TourRequest is set by each test to choose which
        /// tour is fetched.
        /// </summary>
        private class TourInfoProvider : InfoProvider, ITourFetcherInfoProvider
        {
            public int TrialDaysLeft => 0;
            public bool IsTrial => false;
            public string Platform => "linux";
            public int ApplicationVariant => 1;
            public TourRequest TourRequest { get; set; }
        }

        [Fact]
        public async Task Tours_GeneralAndSpecific()
        {
            var fetcher = new TourFetcher(new HttpClient(new ToStandIn(m_fixture.Server.BaseAddress)), "1.0", "Test product");

            // A situation gives the general tour, named welcome, while a named request gives that
            // exact tour.
            string general = await fetcher.FetchTourAsync("token", new TourInfoProvider { TourRequest = new TourRequest(TourSituation.openedCO) });
            string specific = await fetcher.FetchTourAsync("token", new TourInfoProvider { TourRequest = new TourRequest("live-sharing") });

            Assert.Equal("welcome", (string)JObject.Parse(general)["name"]);
            Assert.Equal("live-sharing", (string)JObject.Parse(specific)["name"]);
        }

        [Fact]
        public async Task Instructions_CompletedGivesTrue()
        {
            var updater = new InstructionUpdater(new HttpClient(new ToStandIn(m_fixture.Server.BaseAddress)));

            // Reporting the instruction as Completed must return true.
            Assert.True(await updater.CompleteInstructionAsync("token", "tour-1", InstructionResult.Completed));
        }

        [Fact]
        public async Task Tokens_SimpleTokenProviderHandsOutTheSameTokenUntilForced()
        {
            var provider = new SimpleTokenProvider("test", m_fixture.TokenFetcherFactory, m_fixture.InfoProvider, null);

            // Asked twice without forcing, the provider must give the same token both times.
            string first = await provider.GetAccessToken(new TokenProviderSettings(PromptLoginIfNeeded: true));
            string again = await provider.GetAccessToken(new TokenProviderSettings(PromptLoginIfNeeded: true));
            // ForceTokenRefresh must bypass the cached token and return a different one.
            string forced = await provider.GetAccessToken(new TokenProviderSettings(ForceTokenRefresh: true));

            Assert.NotNull(first);
            Assert.Equal(first, again);
            Assert.NotNull(forced);
            Assert.NotEqual(first, forced);
        }

        [Fact]
        public async Task Tokens_FetcherSignsInThroughTheDialogWhenTheUserMustSignIn()
        {
            var identity = new IdentityStandIn("new@example.com", "profile-9");
            var actions = new ActionProvider();
            // Built through the no-force-refresh path, so getting a token relies on the sign-in
            // with the given identity.
            var fetcher = new TokenFetcherFactory(identity, "en", actions, TokenRequestKeys.BriviVelLiveScopes).CreateFetcherNoForceRefresh();
            string token = null;

            // The error callback fails the test straight away, so only a token reported through
            // the success callback passes.
            await fetcher.GetToken("client", "registration", r => token = r.AccessToken, e => Assert.Fail(e.ToString()));

            // The token's email is the one from the identity that signed in, and ActionProvider
            // recorded that profile id once.
            Assert.Equal("new@example.com", new TokenParser().GetEmailFromToken(token));
            Assert.Equal(new[] { "profile-9" }, actions.ProfileIds);
        }

        [Fact]
        public async Task Tokens_LiveFetcherSignsInOnUserInteractionRequired()
        {
            // The provider answers UserInteractionRequired first, and only then returns
            // live-token.
            var provider = new ScriptedTokenProvider(ActivationResponseEnum.UserInteractionRequired, ScriptedTokenProvider.Token("live-token"));
            int cleared = 0;
            // The first delegate counts how many times it is called, and the last assert expects
            // exactly one call during sign-in.
            var fetcher = new LiveTokenFetcher(provider, "en", () => cleared++, () => true, () => { }, new IdentityAnalyticsReporter());
            string token = null;

            await fetcher.GetToken("license", r => token = r.AccessToken, e => Assert.Fail(e.ToString()), false);

            Assert.Equal("live-token", token);
            // Exactly one interactive request was made before the token came back.
            Assert.Equal(1, provider.InteractiveRequests);
            Assert.Equal(1, cleared);
        }
    }
}
