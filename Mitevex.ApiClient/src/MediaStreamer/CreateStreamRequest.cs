/*
 * Stream definition sent both when creating and when updating a stream.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class CreateStreamRequest
{
    public string Name { get; set; } = string.Empty;

    public string Url { get; set; } = string.Empty;

    public StreamType Type { get; set; }
}
