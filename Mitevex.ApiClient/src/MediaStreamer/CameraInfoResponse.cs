/*
 * One camera entry of a provider, with its id, name and URL.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class CameraInfoResponse
{
    public string Id { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;

    public string Url { get; set; } = string.Empty;
}
