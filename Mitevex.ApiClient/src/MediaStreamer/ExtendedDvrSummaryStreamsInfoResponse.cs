/*
 * Stream count for the DVR status, with a stream list that may be null.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class ExtendedDvrSummaryStreamsInfoResponse
{
    public int Count { get; set; }

    public ICollection<StreamResponse>? Streams { get; set; }
}
