namespace Mitevex.ApiClient.MediaStreamer;

/// <summary>
/// A streamed response body; disposing it releases the stream and the response behind it.
/// </summary>
public class FileResponse : IDisposable
{
    private readonly IDisposable _response;

    public FileResponse(int statusCode, Stream stream, IDisposable response)
    {
        StatusCode = statusCode;
        Stream = stream;
        _response = response;
    }

    public int StatusCode { get; }

    public Stream Stream { get; }

    public void Dispose()
    {
        Stream.Dispose();
        _response.Dispose();
    }
}
