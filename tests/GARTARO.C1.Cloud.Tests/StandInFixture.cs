using System;
using System.Net.Http;
using System.Threading.Tasks;
using CloudStandIn;
using GARTARO.C1.Cloud.BriviVelLive;
using GARTARO.C1.Cloud.CloudSync;
using GARTARO.C1.Cloud.Fetcher;
using GARTARO.C1.Cloud.Signalr;
using GARTARO.C1.Core.Messaging;
using GARTARO.C1.IdentityManagement;
using Xunit;

namespace GARTARO.C1.Cloud.Tests
{
    /// <summary>
    /// One stand-in, one signed-in user and one message bus for the whole run: CloudSignalr holds
    /// one hub connection and keeps the first bus it is given.
    /// </summary>
    public sealed class StandInFixture : IAsyncLifetime
    {
        public StandInServer Server { get; private set; }
        public InfoProvider InfoProvider { get; } = new InfoProvider { IdentityManager = new IdentityStandIn("reviewer@example.com", "profile-7") };
        public ActionProvider ActionProvider { get; } = new ActionProvider();
        public MessageBusProvider MessageBusProvider { get; } = new MessageBusProvider();
        public TokenFetcherFactory TokenFetcherFactory { get; }

        public StandInFixture()
        {
            // The token factory uses the InfoProvider's identity manager and culture with the
            // BriviVelLive scopes, so fetchers built here all sign in as the same user.
            TokenFetcherFactory = new TokenFetcherFactory(InfoProvider.IdentityManager, InfoProvider.UiCulture, ActionProvider,
                TokenRequestKeys.BriviVelLiveScopes);
        }

        public HttpClient Client()
        {
            return new HttpClient { BaseAddress = Server.BaseAddress };
        }

        public WebSocketAwareHttpLiveFetcher LiveFetcher()
        {
            // Passing CloudSignalr.GetInstance shares one hub connection across every fetcher made
            // here.
            return new WebSocketAwareHttpLiveFetcher(CloudSignalr.GetInstance, Client(), TokenFetcherFactory, InfoProvider, MessageBusProvider);
        }

        public SyncFetcher SyncFetcher()
        {
            return new SyncFetcher(Client(), TokenFetcherFactory, InfoProvider);
        }

        public Task InitializeAsync()
        {
            // Port 0 lets the OS choose a free port, and clients read the chosen address from
            // Server.BaseAddress.
            Server = StandInServer.Start("http://127.0.0.1:0");
            return Task.CompletedTask;
        }

        public async Task DisposeAsync()
        {
            // Closes the hub connection while the server it talks to is still running.
            CloudSignalr.GetInstance(MessageBusProvider).Dispose();
            await Server.DisposeAsync();
        }
    }

    /// <summary>
    /// Classes marked with this collection name share one StandInFixture, and xUnit does not run
    /// them in parallel with one another.
    /// </summary>
    [CollectionDefinition(Name)]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
        public const string Name = "stand-in";
    }
}
