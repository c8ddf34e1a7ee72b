namespace Mitevex.ApiClient.MediaStreamer;

/// <summary>
/// A non-success answer of the MediaStreamer API, with its status code and response text.
/// </summary>
public class ApiException : Exception
{
    public ApiException(string message, int statusCode, string? response)
        : base($"{message}\n\nStatus: {statusCode}\nResponse: \n{response}")
    {
        StatusCode = statusCode;
        Response = response;
    }

    public int StatusCode { get; }

    public string? Response { get; }
}
