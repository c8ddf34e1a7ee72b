/*
 * One archived span of a stream, running from Start to End.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class ArchiveSegmentResponse
{
    public long Start { get; set; }

    public long End { get; set; }
}
