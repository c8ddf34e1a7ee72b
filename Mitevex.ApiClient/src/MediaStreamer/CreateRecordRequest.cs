/*
 * Request body giving the Start and End of a new record.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class CreateRecordRequest
{
    public long Start { get; set; }

    public long End { get; set; }
}
