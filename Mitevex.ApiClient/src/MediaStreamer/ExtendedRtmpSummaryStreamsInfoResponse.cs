/*
 * Stream count for the RTMP status, with a stream list that may be null.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class ExtendedRtmpSummaryStreamsInfoResponse
{
    public int Count { get; set; }

    public ICollection<StreamResponse>? Streams { get; set; }
}
