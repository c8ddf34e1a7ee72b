/*
 * Returns a media-streamer API client built on an HttpClient from the injected factory's named
 * registration, with the caller's address as its base.
 */
using System;
using System.Net.Http;

namespace Mitevex.ApiClient.MediaStreamer.Services;

public sealed class MediaStreamerClientFactory : IMediaStreamerClientFactory
{
    private readonly IHttpClientFactory _httpClientFactory;

    public MediaStreamerClientFactory(IHttpClientFactory httpClientFactory)
    {
        _httpClientFactory = httpClientFactory;
    }

    public IMediaStreamerApiClient CreateClient(string address)
    {
        if (string.IsNullOrWhiteSpace(address))
        {
            throw new ArgumentNullException(nameof(address));
        }

        var httpClient = _httpClientFactory.CreateClient(Constants.DefaultMediaStreamerApiHttpClientName);
        // Each factory call yields a new HttpClient, so this base address applies to this client
        // alone; a malformed address throws UriFormatException.
        httpClient.BaseAddress = new Uri(address);
        return new MediaStreamerApiClient(httpClient);
    }
}
