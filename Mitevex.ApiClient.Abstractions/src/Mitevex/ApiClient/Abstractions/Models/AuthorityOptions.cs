/*
 * Token authority settings: an optional realm for the tenant header and the token endpoint
 * address.
 */
namespace Mitevex.ApiClient.Abstractions.Models;

public abstract class AuthorityOptions
{
    public string? DefaultRealmName { get; set; }
    
    public string TokenUrl { get; set; } = string.Empty;
}
