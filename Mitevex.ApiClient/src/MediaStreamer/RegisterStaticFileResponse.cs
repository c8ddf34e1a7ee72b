/*
 * Bucket and id under which a registered file is stored.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class RegisterStaticFileResponse
{
    public string Bucket { get; set; } = string.Empty;

    public string Id { get; set; } = string.Empty;
}
