/*
 * Settings for AddApiClient: an optional client name and the base URL, which must be absolute.
 */
namespace Mitevex.ApiClient.Abstractions.Models;

public sealed class ApiClientOptions
{
    public string? ClientName { get; set; }

    public string Url { get; set; } = string.Empty;
}
