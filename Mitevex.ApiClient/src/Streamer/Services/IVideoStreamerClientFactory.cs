/*
 * Contract for making a video-streamer API client aimed at a given address.
 */
namespace Mitevex.ApiClient.Streamer.Services;

public interface IVideoStreamerClientFactory
{
    IVideoStreamerApiClient CreateClient(string address);
}
