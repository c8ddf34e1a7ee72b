/*
 * Registers the media streamer API client and a scoped client factory in a dependency injection
 * container. AddMediaStreamerClientFactory builds fixed client options, hands them with the
 * credentials to AddVideoStreamerClient, then adds the factory.
 */
using Microsoft.Extensions.DependencyInjection;
using Mitevex.ApiClient.Abstractions.Models;
using Mitevex.ApiClient.MediaStreamer.Services;

namespace Mitevex.ApiClient.MediaStreamer
{
    public static class ApiClientMediaStreamerServiceCollectionExtensions
    {
        public static IServiceCollection AddMediaStreamerClientFactory(this IServiceCollection services, ClientCredentials clientCredentials)
        {
            // The URL and client name are fixed here. Callers needing other options can call
            // AddVideoStreamerClient directly.
            ApiClientOptions apiClientOptions = new ApiClientOptions
            {
                ClientName = Constants.DefaultMediaStreamerApiHttpClientName,
                Url = "http://localhost:5000"
            };

            services.AddVideoStreamerClient(apiClientOptions, clientCredentials);

            // Scoped, so each DI scope gets its own factory instance.
            services.AddScoped<IMediaStreamerClientFactory, MediaStreamerClientFactory>();

            return services;
        }

        /// <summary>
        /// Credentials are optional, and null is passed straight on to AddApiClient.
        /// </summary>
        public static IServiceCollection AddVideoStreamerClient(this IServiceCollection services, ApiClientOptions clientOptions, ClientCredentials? clientCredentials = null)
        {
            services.AddApiClient<IMediaStreamerApiClient, MediaStreamerApiClient>(clientOptions, clientCredentials);

            return services;
        }
    }
}
