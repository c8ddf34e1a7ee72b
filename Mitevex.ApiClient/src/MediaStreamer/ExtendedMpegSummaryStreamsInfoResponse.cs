/*
 * Stream count for the MPEG status, with a stream list that may be null.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class ExtendedMpegSummaryStreamsInfoResponse
{
    public int Count { get; set; }

    public ICollection<StreamResponse>? Streams { get; set; }
}
