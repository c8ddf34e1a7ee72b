/*
 * A stream id together with its session count.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class StreamStatusInfoResponse
{
    public Guid Id { get; set; }

    public int Sessions { get; set; }
}
