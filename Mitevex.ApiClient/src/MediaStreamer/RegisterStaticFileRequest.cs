/*
 * A file to register: the target bucket plus its raw bytes, which are sent as Base64 JSON.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class RegisterStaticFileRequest
{
    public string Bucket { get; set; } = string.Empty;

    public byte[] Content { get; set; } = [];
}
