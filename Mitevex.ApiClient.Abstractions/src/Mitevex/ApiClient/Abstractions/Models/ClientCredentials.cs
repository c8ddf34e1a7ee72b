/*
 * Adds a client id and secret to the inherited authority settings.
 */
namespace Mitevex.ApiClient.Abstractions.Models;

public sealed class ClientCredentials : AuthorityOptions
{
    public string ClientId { get; set; } = string.Empty;

    public string ClientSecret { get; set; } = string.Empty;
}
