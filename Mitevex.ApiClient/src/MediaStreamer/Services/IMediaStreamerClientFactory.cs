namespace Mitevex.ApiClient.MediaStreamer.Services;

/// <summary>
/// Factory for creating MediaStreamer API clients with handler injection.
/// </summary>
public interface IMediaStreamerClientFactory
{
    /// <summary>
    /// Creates a new API client with the specified base URL.
    /// Client gets its HTTP handler from DI container.
    /// </summary>
    /// <param name="address">The base URL for the MediaStreamer API.</param>
    /// <returns>Configured API client instance.</returns>
    IMediaStreamerApiClient CreateClient(string address);
}
