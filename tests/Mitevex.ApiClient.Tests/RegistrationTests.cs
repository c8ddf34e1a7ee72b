using System.Net.Security;
using IdentityModel.AspNetCore.AccessTokenManagement;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Mitevex.ApiClient.Abstractions;
using Mitevex.ApiClient.Abstractions.Models;
using Mitevex.ApiClient.MediaStreamer;
using Mitevex.ApiClient.MediaStreamer.Services;

namespace Mitevex.ApiClient.Tests;

public class RegistrationTests
{
    [Fact]
    public async Task AddApiClientRegistersTheTypedClientAtTheUrlWithStrictTls()
    {
        await using var server = await StandIn.StartAsync("--Auth:ClientId=");

        // A given client name is used as the registration name as it is. A blank name falls back
        // to the interface's type name.
        foreach (var (clientName, registeredName) in new[] { ("streamer", "streamer"), (" ", nameof(IMediaStreamerApiClient)) })
        {
            var services = new ServiceCollection();
            services.AddApiClient<IMediaStreamerApiClient, MediaStreamerApiClient>(new ApiClientOptions { ClientName = clientName, Url = server.Address() }, null);
            using var provider = services.BuildServiceProvider();

            Assert.NotEmpty(await provider.GetRequiredService<IMediaStreamerApiClient>().GetProvidersAsync());
            Assert.Equal(new Uri(server.Address()), provider.GetRequiredService<IHttpClientFactory>().CreateClient(registeredName).BaseAddress);

            var handler = provider.GetRequiredService<IHttpMessageHandlerFactory>().CreateHandler(registeredName);
            // Unwraps every delegating handler until it reaches the primary handler, which is
            // where the certificate callback is set.
            while (handler is DelegatingHandler delegating)
            {
                handler = delegating.InnerHandler!;
            }

            var validate = Assert.IsType<HttpClientHandler>(handler).ServerCertificateCustomValidationCallback!;
            // The callback accepts a certificate only when there are no policy errors; a name
            // mismatch is rejected even with null certificate and chain.
            Assert.True(validate(new HttpRequestMessage(), null, null, SslPolicyErrors.None));
            Assert.False(validate(new HttpRequestMessage(), null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
        }
    }

    [Fact]
    public async Task TokenIsFetchedOnceInTheRealmSentAsBearerAndTheFirstCredentialsAreKept()
    {
        // Adds east to the server's realms.
        await using var server = await StandIn.StartAsync("--Auth:Realms:1=east");

        // With no realm in the credentials, the token request is expected to carry "master".
        foreach (var (realm, sentRealm) in new[] { ((string?)null, "master"), ("east", "east") })
        {
            var tokenRequests = new RecordingHandler();
            var services = new ServiceCollection();
            // The RecordingHandler sits on the token back-channel client, so it sees only token
            // requests, not API calls.
            services.AddHttpClient(AccessTokenManagementDefaults.BackChannelHttpClientName).AddHttpMessageHandler(() => tokenRequests);
            services.AddVideoStreamerClient(new ApiClientOptions { Url = server.Address() }, server.Credentials(realm: realm));
            // This second registration has a different secret and realm, but the single recorded
            // realm shows that the first credentials stay in use.
            services.AddApiClient<MediaStreamerApiClient, MediaStreamerApiClient>(new ApiClientOptions { Url = server.Address() }, server.Credentials("other-secret", "west"));
            using var provider = services.BuildServiceProvider();

            await provider.GetRequiredService<IMediaStreamerApiClient>().GetProvidersAsync();
            await provider.GetRequiredService<IMediaStreamerApiClient>().GetStreamsAsync(null);
            await provider.GetRequiredService<MediaStreamerApiClient>().GetActiveSessionsAsync();

            // Exactly one token request across the three calls means the token is fetched once and
            // then reused.
            Assert.Equal([sentRealm], tokenRequests.FiwareServices);
        }
    }

    [Fact]
    public async Task RefusedTokenEndsInUnauthorized()
    {
        await using var server = await StandIn.StartAsync();

        // A wrong secret and an unknown realm are both refused, and the refusal surfaces as a 401
        // ApiException from the API call.
        foreach (var credentials in new[] { server.Credentials("wrong-secret"), server.Credentials(realm: "west") })
        {
            var services = new ServiceCollection().AddVideoStreamerClient(new ApiClientOptions { Url = server.Address() }, credentials);
            using var provider = services.BuildServiceProvider();

            var error = await Assert.ThrowsAsync<ApiException>(() => provider.GetRequiredService<IMediaStreamerApiClient>().GetProvidersAsync());
            Assert.Equal(401, error.StatusCode);
        }
    }

    [Fact]
    public async Task FiwareServiceHeaderIsForwardedFromTheIncomingRequestOnly()
    {
        await using var server = await StandIn.StartAsync("--Auth:ClientId=");
        var sent = new RecordingHandler();
        var services = new ServiceCollection().AddHttpContextAccessor();
        services.AddApiClient<IMediaStreamerApiClient, MediaStreamerApiClient>(new ApiClientOptions { ClientName = "forwarding", Url = server.Address() }, null);
        // Adds to the same named client that AddApiClient registered. The recorder comes after the
        // forwarding handler, so it sees the header as it is sent.
        services.AddHttpClient("forwarding").AddFiwareServiceHeaderHandler().AddHttpMessageHandler(() => sent);
        using var provider = services.BuildServiceProvider();
        var accessor = provider.GetRequiredService<IHttpContextAccessor>();
        var client = provider.GetRequiredService<IMediaStreamerApiClient>();

        // The incoming tenant-a header is forwarded, so a stream created with a null tenant lands
        // in tenant-a, as the read at the end confirms.
        accessor.HttpContext = Incoming("tenant-a");
        var id = await client.CreateStreamAsync(null, new CreateStreamRequest { Name = "gate", Url = "rtsp://gate" });
        // A blank incoming header is forwarded as an empty string. With no HttpContext at all, no
        // header is sent and the recorder notes null.
        accessor.HttpContext = Incoming(" ");
        await client.GetProvidersAsync();
        accessor.HttpContext = null;
        await client.GetProvidersAsync();

        Assert.Equal(id, Assert.Single(await client.GetStreamsAsync("tenant-a")).Id);
        // The fourth entry comes from GetStreamsAsync, whose tenant-a argument is sent while no
        // HttpContext is set.
        Assert.Equal(["tenant-a", "", null, "tenant-a"], sent.FiwareServices);
    }

    [Fact]
    public async Task FactoryCreatesTokenCarryingClientsForAnAddress()
    {
        await using var server = await StandIn.StartAsync();
        using var provider = new ServiceCollection().AddMediaStreamerClientFactory(server.Credentials()).BuildServiceProvider();
        using var scope = provider.CreateScope();
        var factory = scope.ServiceProvider.GetRequiredService<IMediaStreamerClientFactory>();

        Assert.NotEmpty(await factory.CreateClient(server.Address()).GetProvidersAsync());
        // A blank address throws ArgumentNullException instead of producing a client.
        Assert.Throws<ArgumentNullException>(() => factory.CreateClient(" "));
    }

    /// <summary>
    /// Builds an incoming request that carries only the fiware-service header with the given value.
    /// </summary>
    private static DefaultHttpContext Incoming(string service)
    {
        var context = new DefaultHttpContext();
        context.Request.Headers[ApiClientConstants.FiwareHeaderName] = service;
        return context;
    }
}
