// The library used as its caller would: share a live session, push a message to it, read it
// back, list and delete it. Start the stand-in first and pass its base address.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriviVel.Cloud;
using CloudStandIn;
using GARTARO.C1.Cloud.BriviVelLive;
using GARTARO.C1.Cloud.Fetcher;
using GARTARO.C1.Cloud.Signalr;
using GARTARO.C1.Core.Messaging;
using GARTARO.C1.IdentityManagement;
using GARTARO.C1.IdentityManagement.Interfaces;

string baseAddress = args.Length > 0 ? args[0] : "http://127.0.0.1:5080";
// With no arguments the local address and a fixed display name are used; a single argument changes
// only the address.
string displayName = args.Length > 1 ? args[1] : "My session";

var infoProvider = new InfoProvider(new IdentityStandIn("photographer@example.com", "profile-1"));
var actionProvider = new ActionProvider();
var messageBusProvider = new MessageBusProvider();
// The ActionProvider passed here answers every sign-in warning with yes.
var tokenFetcherFactory = new TokenFetcherFactory(infoProvider.IdentityManager, infoProvider.UiCulture, actionProvider,
    TokenRequestKeys.BriviVelLiveScopes);
var httpClient = new HttpClient { BaseAddress = new Uri(baseAddress) };
// CloudSignalr.GetInstance is passed as a method, not called here; the same messageBusProvider is
// handed to it directly at the end to get what is disposed.
using var fetcher = new WebSocketAwareHttpLiveFetcher(CloudSignalr.GetInstance, httpClient, tokenFetcherFactory, infoProvider,
    messageBusProvider);

// One error callback serves every call, so a failure only prints a line and the later steps still
// run.
Action<CloudFetcherError> onError = argError => Console.WriteLine($"Error: {argError.ErrorCode} {argError.ErrorRefID}");
// TrySetResult, unlike SetResult, returns false instead of throwing when another message arrives,
// so only the first pushed message is kept.
var pushed = new TaskCompletionSource<Message>();
// Kept so that List can narrow its answer to the sessions made for this resource.
string resourceUuid = Guid.NewGuid().ToString();
CloudSession session = null;

await fetcher.Create(new CreateRequest
    {
        ResourceUuid = resourceUuid,
        CollectionUuid = Guid.NewGuid().ToString(),
        DisplayName = displayName,
        ExpirationInDays = 7
    },
    argResponse =>
    {
        session = argResponse.CloudSession;
        Console.WriteLine($"Created: {session}");
    },
    onError, argMessage => pushed.TrySetResult(argMessage), () => Console.WriteLine("Reconnected"));
// The session is still null when Create's success callback did not run, for example after the
// error callback; the program then exits with 1 and tries nothing else.
if (session == null)
{
    return 1;
}

// The push connection opens in the background after Create; give it a moment before emitting.
await Task.Delay(TimeSpan.FromSeconds(2));
var variantMessage = new Message { VariantAdded = new Variant { Uuid = Guid.NewGuid().ToString() } };
await fetcher.Emit(new EmitRequest { CloudSessionUuid = session.Uuid, Message = variantMessage },
    argResponse => { }, onError);
// WhenAny returns whichever task finished first, so comparing it with pushed.Task tells a
// delivered message apart from the 10 second timeout.
if (await Task.WhenAny(pushed.Task, Task.Delay(TimeSpan.FromSeconds(10))) == pushed.Task)
{
    Console.WriteLine($"Pushed: {pushed.Task.Result}");
}
else
{
    Console.WriteLine("Pushed: no message arrived");
}

await fetcher.State(new StateRequest { CloudSessionUuid = session.Uuid },
    argResponse => Console.WriteLine($"State: {argResponse}"), onError);
await fetcher.List(new CloudSessionListRequest { ResourceUuid = resourceUuid },
    argResponse => Console.WriteLine($"Listed: {argResponse.CloudSessions}"), onError, CancellationToken.None);
await fetcher.Delete(new DeleteRequest { CloudSessionUuid = session.Uuid },
    argResponse => Console.WriteLine($"Deleted: {session.Uuid}"), onError);
CloudSignalr.GetInstance(messageBusProvider).Dispose();
return 0;

/// <summary>
/// The caller's details; its identity manager is the sign-in stand-in.
/// </summary>
class InfoProvider : ICloudFetcherInfoProvider
{
    public InfoProvider(IIdentityManager argIdentityManager)
    {
        IdentityManager = argIdentityManager;
    }

    public IIdentityManager IdentityManager { get; }
    public string ClientId => "example-client";
    public string ProductKey => "example-product";
    public string ClientName => "Example";
    public string ProductName => "Example";
    public string ProductVersion => "1.0";
    public string UiCulture => "en-US";
    public string RegistrationKey => "example-registration";
}

/// <summary>
/// The caller's dialogs: the sign-in prompt answers yes, the rest write a line.
/// </summary>
class ActionProvider : IFetcherActionProvider
{
    public IdentityAnalyticsReporter AnalyticsReporter { get; } = new IdentityAnalyticsReporter();
    public Action<string> ClearForceSignIn => argProfileId => Console.WriteLine($"Signed in as {argProfileId}");
    public Action DeactivateAndShutDownApp => () => Console.WriteLine("Account deactivated");
    /// <summary>
    /// The cache flag is ignored, so the answer is the same whether or not a cached token is said
    /// to exist.
    /// </summary>
    public Func<bool, bool> ShowSignInWarningDialog => argCacheAvailable => true;
    public Action ShowIncorrectProfileErrorMessage => () => Console.WriteLine("Incorrect profile");
}
