/*
 * The id of an active session and the stream it belongs to.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class SessionResponse
{
    public long Id { get; set; }

    public Guid StreamId { get; set; }
}
