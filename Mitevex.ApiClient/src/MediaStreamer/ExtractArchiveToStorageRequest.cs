/*
 * Start and End of the archive span to extract into storage.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class ExtractArchiveToStorageRequest
{
    public long Start { get; set; }

    public long End { get; set; }
}
