using MediaStreamerServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Mitevex.ApiClient.Abstractions;
using Mitevex.ApiClient.Abstractions.Models;
using Mitevex.ApiClient.MediaStreamer;
using Mitevex.ApiClient.MediaStreamer.Services;

namespace Mitevex.ApiClient.Tests;

/// <summary>
/// Starts the stand-in server in-process on a free loopback port, with its own client credentials.
/// </summary>
internal static class StandIn
{
    public const string ClientId = "test-client";

    public const string ClientSecret = "test-secret";

    public static async Task<WebApplication> StartAsync(params string[] settings)
    {
        var app = StandInServer.Build(["--urls=http://127.0.0.1:0", $"--Auth:ClientId={ClientId}", $"--Auth:ClientSecret={ClientSecret}", .. settings]);
        await app.StartAsync();
        return app;
    }

    public static string Address(this WebApplication app) => app.Urls.Single();

    public static ClientCredentials Credentials(this WebApplication app, string secret = ClientSecret, string? realm = null)
        => new() { TokenUrl = app.Address() + ApiClientConstants.TokenEndpoint, ClientId = ClientId, ClientSecret = secret, DefaultRealmName = realm };

    /// <summary>
    /// A client as a program gets one: the factory registration with credentials, then CreateClient.
    /// </summary>
    public static IMediaStreamerApiClient Client(this WebApplication app, string secret = ClientSecret)
    {
        var provider = new ServiceCollection().AddMediaStreamerClientFactory(app.Credentials(secret)).BuildServiceProvider();
        return provider.CreateScope().ServiceProvider.GetRequiredService<IMediaStreamerClientFactory>().CreateClient(app.Address());
    }
}

/// <summary>
/// Notes the fiware-service header of each request passing through (null when absent).
/// </summary>
internal sealed class RecordingHandler : DelegatingHandler
{
    public List<string?> FiwareServices { get; } = [];

    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        FiwareServices.Add(request.Headers.TryGetValues(ApiClientConstants.FiwareHeaderName, out var values) ? string.Join(",", values) : null);
        return base.SendAsync(request, cancellationToken);
    }
}
