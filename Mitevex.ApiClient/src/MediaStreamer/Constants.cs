/*
 * Holds the default HTTP client name used by the media streamer registration.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public static class Constants
{
    public static readonly string DefaultMediaStreamerApiHttpClientName = "DefaultMediaStreamerApiHttpClientName";
}
