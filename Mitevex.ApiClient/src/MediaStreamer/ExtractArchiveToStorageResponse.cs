/*
 * Identifier returned for an archive extraction into storage.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class ExtractArchiveToStorageResponse
{
    public string Id { get; set; } = string.Empty;
}
