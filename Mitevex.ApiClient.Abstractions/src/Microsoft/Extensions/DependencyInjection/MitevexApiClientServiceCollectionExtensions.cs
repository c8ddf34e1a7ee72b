/*
 * Registers typed HTTP clients whose base address comes from ApiClientOptions, and can add
 * client-credentials token handling to them. AddApiClient builds the typed client and replaces its
 * primary handler. When credentials are given, it registers the token client through
 * AddAccessTokenManagementService and then attaches a token handler that looks it up by
 * IdentityClientName. AddFiwareServiceHeaderHandler takes an IHttpClientBuilder and is not called
 * by AddApiClient.
 */
using System.Net.Security;
using IdentityModel.AspNetCore.AccessTokenManagement;
using IdentityModel.Client;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Http;
using Mitevex.ApiClient.Abstractions;
using Mitevex.ApiClient.Abstractions.Handlers;
using Mitevex.ApiClient.Abstractions.Models;

namespace Microsoft.Extensions.DependencyInjection;

public static class MitevexApiClientServiceCollectionExtensions
{
    public static IServiceCollection AddAccessTokenManagementService(this IServiceCollection services, ClientCredentials clientCredentials)
    {
        services.AddAccessTokenManagement(options =>
        {
            // Keyed by IdentityClientName so the token handler attached in AddApiClient can find
            // this entry; the secret goes in the form body.
            options.Client.Clients.Add(ApiClientConstants.IdentityClientName, new ClientCredentialsTokenRequest
            {
                Address = clientCredentials.TokenUrl,

                ClientId = clientCredentials.ClientId,
                ClientSecret = clientCredentials.ClientSecret,
                ClientCredentialStyle = ClientCredentialStyle.PostBody
            });

            // A null DefaultRealmName falls back to MainRealmName; any non-null value, even a
            // blank one, is sent as it is.
            options.Client.Clients[ApiClientConstants.IdentityClientName].Headers.Add(ApiClientConstants.FiwareHeaderName, clientCredentials.DefaultRealmName ?? ApiClientConstants.MainRealmName);
        });

        return services;
    }

    public static IHttpClientBuilder AddFiwareServiceHeaderHandler(this IHttpClientBuilder httpClientBuilder)
        => httpClientBuilder.AddHttpMessageHandler(provider =>
            new FiwareServiceHeaderHandler(provider.GetRequiredService<IHttpContextAccessor>())
        );

    public static IServiceCollection AddApiClient<TInterface, TImplementer>(this IServiceCollection services, ApiClientOptions options, ClientCredentials? clientCredentials)
        where TInterface : class
        where TImplementer : class, TInterface
    {

        // A null or whitespace ClientName selects the unnamed overload. Url must be absolute, or
        // the Uri constructor throws when a client is created.
        var httpClient = !String.IsNullOrWhiteSpace(options.ClientName)
            ? services.AddHttpClient<TInterface, TImplementer>(options.ClientName, client =>
                {
                    client.BaseAddress = new Uri(options.Url);
                })
            : services.AddHttpClient<TInterface, TImplementer>(client =>
                {
                    client.BaseAddress = new Uri(options.Url);
                });

        httpClient.ConfigureHttpMessageHandlerBuilder(builder => 
        {
            // Each built client gets a new HttpClientHandler that accepts a server certificate
            // only when validation reported no policy errors.
            builder.PrimaryHandler = new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (message, certificate, chain, errors) => errors == SslPolicyErrors.None
            };
        });

        if (clientCredentials is not null)
        {
            // If options of this type are already registered, these credentials are not
            // registered, so a later call cannot change the token request.
            if (!services.Any(x => x.ServiceType == typeof(ClientAccessTokenManagementOptions)))
            {
                services.AddAccessTokenManagementService(clientCredentials);
            }
            
            httpClient.AddClientAccessTokenHandler(ApiClientConstants.IdentityClientName);
        }

        return services;
    }
    
}
