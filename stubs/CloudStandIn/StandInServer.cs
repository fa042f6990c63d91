// Stand-in for the cloud services: one app that serves the live service, its SignalR hub, the
// sync service, blob storage, tours and instructions on one base address.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace CloudStandIn
{
    /// <summary>
    /// The running stand-in and the base address it answers on.
    /// </summary>
    public sealed class StandInServer : IAsyncDisposable
    {
        public const string c_hubPath = "/hub";

        public WebApplication App { get; }
        public Uri BaseAddress { get; }

        private StandInServer(WebApplication argApp, Uri argBaseAddress)
        {
            App = argApp;
            BaseAddress = argBaseAddress;
        }

        /// <summary>
        /// Starts the stand-in on the URL; port 0 picks a free port, which BaseAddress then names.
        /// </summary>
        public static StandInServer Start(string argUrl)
        {
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls(argUrl);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.AddSignalR();
            builder.Services.AddSingleton<LiveService>();
            builder.Services.AddSingleton<SyncService>();
            builder.Services.AddSingleton<TourService>();

            WebApplication app = builder.Build();
            app.UseWebSockets();
            app.MapHub<PushHub>(c_hubPath);
            app.Services.GetRequiredService<LiveService>().Map(app);
            app.Services.GetRequiredService<SyncService>().Map(app);
            app.Services.GetRequiredService<TourService>().Map(app);
            app.Start();

            string address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return new StandInServer(app, new Uri(address.TrimEnd('/') + "/"));
        }

        /// <summary>
        /// Absolute URL on this server for the path, as the request reached it.
        /// </summary>
        public static string UrlFor(HttpRequest argRequest, string argPath)
        {
            return $"{argRequest.Scheme}://{argRequest.Host}{argPath}";
        }

        public async ValueTask DisposeAsync()
        {
            await App.StopAsync();
            await App.DisposeAsync();
        }
    }
}
