/*
 * A record of a stream: its own id, the stream id and its Start to End span.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class RecordResponse
{
    public Guid Id { get; set; }

    public Guid StreamId { get; set; }

    public long Start { get; set; }

    public long End { get; set; }
}
