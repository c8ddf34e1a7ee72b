/*
 * Time of the archive frame whose thumbnail is requested.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class GetArchiveThumbnailRequest
{
    public long Time { get; set; }
}
