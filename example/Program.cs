// Creates two streams under one tenant on a MediaStreamer server (by default the stand-in in
// stubs/MediaStreamerServer), lists them and prints the server status.
using Microsoft.Extensions.DependencyInjection;
using Mitevex.ApiClient.Abstractions;
using Mitevex.ApiClient.Abstractions.Models;
using Mitevex.ApiClient.MediaStreamer;
using Mitevex.ApiClient.MediaStreamer.Services;

// The first command-line argument, if given, picks the server, and the token URL below is built
// from the same address.
var address = args.Length > 0 ? args[0] : "http://localhost:5000";
const string tenant = "example";

var services = new ServiceCollection();
// TrimEnd removes a trailing slash, so the address with or without one gives the same token URL.
services.AddMediaStreamerClientFactory(new ClientCredentials
{
    TokenUrl = address.TrimEnd('/') + ApiClientConstants.TokenEndpoint,
    ClientId = "media-client",
    ClientSecret = "media-secret"
});

using var provider = services.BuildServiceProvider();
using var scope = provider.CreateScope();
// The client comes from the scoped factory, so it should be used only while the scope and the
// provider are alive.
var client = scope.ServiceProvider.GetRequiredService<IMediaStreamerClientFactory>().CreateClient(address);

// Both streams are sent with the same tenant as the service header, and GetStreamsAsync below
// passes that tenant as well.
await client.CreateStreamAsync(tenant, new CreateStreamRequest { Name = "Gate", Url = "rtsp://cameras.local/gate", Type = StreamType.Main });
await client.CreateStreamAsync(tenant, new CreateStreamRequest { Name = "Yard", Url = "rtmp://cameras.local/yard", Type = StreamType.SubStream });

foreach (var stream in await client.GetStreamsAsync(tenant))
{
    Console.WriteLine($"Stream {stream.Id}: {stream.Name} {stream.Url} ({stream.Type})");
}

var status = await client.GetServerStatusAsync();
// P1 shows the load ratio as a percentage with one decimal, so 0.125 prints as 12.5% in the
// current culture's style.
Console.WriteLine($"Server: CPU load {status.SystemCpuLoad:P1}, free memory {status.FreePhysicalMemorySize} of {status.TotalPhysicalMemorySize} bytes, free swap {status.FreeSwapSpaceSize} of {status.TotalSwapSpaceSize} bytes");
