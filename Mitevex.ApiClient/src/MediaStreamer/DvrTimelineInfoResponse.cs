/*
 * One Start to End span in the list of available records.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class DvrTimelineInfoResponse
{
    public long Start { get; set; }

    public long End { get; set; }
}
