/*
 * Copies the fiware-service header of the current inbound request onto each outgoing request.
 * SendAsync asks TryGetService for the value and adds it before passing the request down the
 * chain. With no HttpContext, or no such inbound header, nothing is added.
 */
using Microsoft.AspNetCore.Http;

namespace Mitevex.ApiClient.Abstractions.Handlers;

internal sealed class FiwareServiceHeaderHandler : DelegatingHandler
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public FiwareServiceHeaderHandler(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        if (this.TryGetService(out string serviceName))
        {
            request.Headers.Add(ApiClientConstants.FiwareHeaderName, serviceName);
        }

        return await base.SendAsync(request, cancellationToken);
    }

    private bool TryGetService(out string serviceName)
    {
        var result = false;
        serviceName = string.Empty;

        if (_httpContextAccessor.HttpContext is not null && _httpContextAccessor.HttpContext.Request.Headers.TryGetValue(ApiClientConstants.FiwareHeaderName, out var serviceNameStringValue))
        {
            string? service = serviceNameStringValue.ToString();
            // A header that is present but blank still returns true, so an empty value is
            // forwarded. Several values are joined by StringValues.ToString, so "a" and "b" become
            // "a,b".
            serviceName = String.IsNullOrWhiteSpace(service) ? String.Empty : service;

            result = true;
        }

        return result;
    }
}
