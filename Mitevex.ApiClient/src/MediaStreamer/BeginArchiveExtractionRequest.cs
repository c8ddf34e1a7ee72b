/*
 * Request body naming the file for an archive extraction.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class BeginArchiveExtractionRequest
{
    public string FileName { get; set; } = string.Empty;
}
