/*
 * Purge request body. Before may be null and is then still sent.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class CleanupDvrParametersRequest
{
    public long? Before { get; set; }
}
