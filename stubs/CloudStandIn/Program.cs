// Stand-in for the cloud services: starts the stand-in server and serves until stopped.
using System;
using CloudStandIn;
using Microsoft.Extensions.Hosting;

string url = "http://127.0.0.1:5080";
int urlsIndex = Array.IndexOf(args, "--urls");
if (urlsIndex >= 0 && urlsIndex + 1 < args.Length)
{
    url = args[urlsIndex + 1];
}

StandInServer server = StandInServer.Start(url);
Console.WriteLine($"Cloud stand-in listening on {server.BaseAddress}");
server.App.WaitForShutdown();
