/*
 * Shared names for the token client entry, the tenant header, its fallback realm and a token path.
 */
namespace Mitevex.ApiClient.Abstractions;

public static class ApiClientConstants
{
    public static readonly string IdentityClientName = "identityClient";

    public static readonly string MainRealmName = "master";

    public static readonly string FiwareHeaderName = "fiware-service";

    public static readonly string TokenEndpoint = "/auth/token";
}
