/*
 * Name of one entry in the provider list.
 */
namespace Mitevex.ApiClient.MediaStreamer;

public class ProviderResponse
{
    public string Name { get; set; } = string.Empty;
}
