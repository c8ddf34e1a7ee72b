/*
 * Maps each MediaStreamer endpoint onto one HTTP call. Every public method builds a relative path
 * from escaped segments and an optional query, then passes it to SendAsync together with an
 * optional service header and JSON body. SendAsync starts the request at once and throws
 * ApiException for any non-success status; otherwise it returns the open response to one of three
 * finishers. CheckAsync discards the body, ReadAsync deserializes it as JSON, and FileAsync hands
 * the live body stream to the caller inside a FileResponse. Besides the injected HttpClient and
 * the shared serializer options, the class keeps no state between calls.
 */
using System.Collections;
using System.Globalization;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mitevex.ApiClient.Abstractions;

namespace Mitevex.ApiClient.MediaStreamer;

/// <summary>
/// MediaStreamer API over an HttpClient whose base address, handlers and token come from its registration.
/// </summary>
public sealed class MediaStreamerApiClient : IMediaStreamerApiClient
{
    /// <summary>
    /// These options are shared by request bodies and response reading. The Web defaults give
    /// camelCase names and case-insensitive reading, and still write null properties. The string
    /// enum converter writes and reads enums such as StreamType by member name rather than number,
    /// and honours the JsonStringEnumMemberName attributes.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };

    private readonly HttpClient _httpClient;

    public MediaStreamerApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// Each overload without a token, here and below, forwards to its twin with
    /// CancellationToken.None. Such a call then ends only with a response, an error or the
    /// HttpClient's own timeout.
    /// </summary>
    public Task<ICollection<ProviderResponse>> GetProvidersAsync() => GetProvidersAsync(CancellationToken.None);

    public Task<ICollection<ProviderResponse>> GetProvidersAsync(CancellationToken cancellationToken)
        => ReadAsync<ICollection<ProviderResponse>>(SendAsync(HttpMethod.Get, "api/providers", null, null, cancellationToken), cancellationToken);

    public Task<ICollection<CameraInfoResponse>> GetCamerasAsync(string provider, CameraExistenceType? cameraExistence, string? fiware_service)
        => GetCamerasAsync(provider, cameraExistence, fiware_service, CancellationToken.None);

    /// <summary>
    /// A null cameraExistence drops out of the query, so only the path is sent. Existing is sent as
    /// cameraExistence=Existing; Escape takes the enum member name, not the JSON attribute, and
    /// here the two are spelled the same.
    /// </summary>
    public Task<ICollection<CameraInfoResponse>> GetCamerasAsync(string provider, CameraExistenceType? cameraExistence, string? fiware_service, CancellationToken cancellationToken)
        => ReadAsync<ICollection<CameraInfoResponse>>(SendAsync(HttpMethod.Get, Url($"api/providers/{Escape(provider)}/cameras", [("cameraExistence", cameraExistence)]), fiware_service, null, cancellationToken), cancellationToken);

    public Task<ICollection<CameraInfoResponse>> GetProviderCamerasAsync(string provider, IEnumerable<string> ids)
        => GetProviderCamerasAsync(provider, ids, CancellationToken.None);

    /// <summary>
    /// Each id becomes its own pair, so ids a and b give cameras/by-ids?ids=a&amp;ids=b, and an
    /// empty list sends no query at all. No service header is sent.
    /// </summary>
    public Task<ICollection<CameraInfoResponse>> GetProviderCamerasAsync(string provider, IEnumerable<string> ids, CancellationToken cancellationToken)
        => ReadAsync<ICollection<CameraInfoResponse>>(SendAsync(HttpMethod.Get, Url($"api/providers/{Escape(provider)}/cameras/by-ids", [("ids", ids)]), null, null, cancellationToken), cancellationToken);

    public Task GetSnapshotAsync(Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service)
        => GetSnapshotAsync(id, start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign, fiware_service, CancellationToken.None);

    /// <summary>
    /// CheckAsync only confirms a success status; the snapshot body is disposed unread. Null query
    /// values are left out, and the rest keep the order set by MediaQuery.
    /// </summary>
    public Task GetSnapshotAsync(Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Get, Url($"api/media/{Escape(id)}/snapshot", MediaQuery(start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign)), fiware_service, null, cancellationToken));

    public Task ExportDvrAsync(Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service)
        => ExportDvrAsync(id, start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign, fiware_service, CancellationToken.None);

    public Task ExportDvrAsync(Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Get, Url($"api/media/{Escape(id)}/export", MediaQuery(start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign)), fiware_service, null, cancellationToken));

    public Task<ICollection<DvrTimelineInfoResponse>> GetAvailableRecordsAsync(Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service)
        => GetAvailableRecordsAsync(id, start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign, fiware_service, CancellationToken.None);

    /// <summary>
    /// Sends the same query as the snapshot call, but reads the body as a JSON list of Start and
    /// End spans.
    /// </summary>
    public Task<ICollection<DvrTimelineInfoResponse>> GetAvailableRecordsAsync(Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service, CancellationToken cancellationToken)
        => ReadAsync<ICollection<DvrTimelineInfoResponse>>(SendAsync(HttpMethod.Get, Url($"api/media/{Escape(id)}/records", MediaQuery(start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign)), fiware_service, null, cancellationToken), cancellationToken);

    public Task PlayHlsAsync(Guid id, string path, string? protocol, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service)
        => PlayHlsAsync(id, path, protocol, start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign, fiware_service, CancellationToken.None);

    /// <summary>
    /// protocol comes first in the query, followed by the nine MediaQuery pairs. Escape encodes
    /// path as a single segment, so sub/index.m3u8 is sent as sub%2Findex.m3u8.
    /// </summary>
    public Task PlayHlsAsync(Guid id, string path, string? protocol, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Get, Url($"api/media/{Escape(id)}/hls/{Escape(path)}", [("protocol", protocol), .. MediaQuery(start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign)]), fiware_service, null, cancellationToken));

    public Task GetSegmentsAsync(Guid id, string path, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service)
        => GetSegmentsAsync(id, path, start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign, fiware_service, CancellationToken.None);

    /// <summary>
    /// path is escaped the same way as for PlayHlsAsync, so any slash in it becomes %2F.
    /// </summary>
    public Task GetSegmentsAsync(Guid id, string path, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Get, Url($"api/media/{Escape(id)}/segments/{Escape(path)}", MediaQuery(start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign)), fiware_service, null, cancellationToken));

    public Task PlayLiveAsync(Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign)
        => PlayLiveAsync(id, start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign, CancellationToken.None);

    /// <summary>
    /// Unlike the other media calls, this one takes no fiware_service and passes null, so the
    /// service header is left off.
    /// </summary>
    public Task PlayLiveAsync(Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Get, Url($"api/media/{Escape(id)}/live", MediaQuery(start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign)), null, null, cancellationToken));

    public Task<ICollection<SessionResponse>> GetActiveSessionsAsync() => GetActiveSessionsAsync(CancellationToken.None);

    public Task<ICollection<SessionResponse>> GetActiveSessionsAsync(CancellationToken cancellationToken)
        => ReadAsync<ICollection<SessionResponse>>(SendAsync(HttpMethod.Get, "api/sessions", null, null, cancellationToken), cancellationToken);

    public Task DeleteActiveSessionAsync(long id) => DeleteActiveSessionAsync(id, CancellationToken.None);

    /// <summary>
    /// The long id is written with invariant digits, so 42 gives api/sessions/42.
    /// </summary>
    public Task DeleteActiveSessionAsync(long id, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Delete, $"api/sessions/{Escape(id)}", null, null, cancellationToken));

    public Task DeleteActiveSessionsAsync(IEnumerable<long> body) => DeleteActiveSessionsAsync(body, CancellationToken.None);

    /// <summary>
    /// The ids travel as a JSON array body on a DELETE request, for example [1,2].
    /// </summary>
    public Task DeleteActiveSessionsAsync(IEnumerable<long> body, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Delete, "api/sessions", null, body, cancellationToken));

    public Task<SystemStatusResponse> GetServerStatusAsync() => GetServerStatusAsync(CancellationToken.None);

    public Task<SystemStatusResponse> GetServerStatusAsync(CancellationToken cancellationToken)
        => ReadAsync<SystemStatusResponse>(SendAsync(HttpMethod.Get, "api/status", null, null, cancellationToken), cancellationToken);

    public Task<ExtendedRtmpSummaryStreamsInfoResponse> GetRtmpStatusAsync(bool fillStreams) => GetRtmpStatusAsync(fillStreams, CancellationToken.None);

    /// <summary>
    /// fillStreams is always sent, as true or false in lower case, because a non-nullable bool
    /// never drops out in Url; the DVR and MPEG variants below do the same.
    /// </summary>
    public Task<ExtendedRtmpSummaryStreamsInfoResponse> GetRtmpStatusAsync(bool fillStreams, CancellationToken cancellationToken)
        => ReadAsync<ExtendedRtmpSummaryStreamsInfoResponse>(SendAsync(HttpMethod.Get, Url("api/status/rtmp", [("fillStreams", fillStreams)]), null, null, cancellationToken), cancellationToken);

    public Task<ExtendedDvrSummaryStreamsInfoResponse> GetDvrStatusAsync(bool fillStreams) => GetDvrStatusAsync(fillStreams, CancellationToken.None);

    public Task<ExtendedDvrSummaryStreamsInfoResponse> GetDvrStatusAsync(bool fillStreams, CancellationToken cancellationToken)
        => ReadAsync<ExtendedDvrSummaryStreamsInfoResponse>(SendAsync(HttpMethod.Get, Url("api/status/dvr", [("fillStreams", fillStreams)]), null, null, cancellationToken), cancellationToken);

    public Task<ExtendedMpegSummaryStreamsInfoResponse> GetMpegStatusAsync(bool fillStreams) => GetMpegStatusAsync(fillStreams, CancellationToken.None);

    public Task<ExtendedMpegSummaryStreamsInfoResponse> GetMpegStatusAsync(bool fillStreams, CancellationToken cancellationToken)
        => ReadAsync<ExtendedMpegSummaryStreamsInfoResponse>(SendAsync(HttpMethod.Get, Url("api/status/mpeg", [("fillStreams", fillStreams)]), null, null, cancellationToken), cancellationToken);

    public Task<StreamStatusInfoResponse> GetStreamStatusAsync(Guid id) => GetStreamStatusAsync(id, CancellationToken.None);

    /// <summary>
    /// The Guid is written in its default 36-character hyphenated form.
    /// </summary>
    public Task<StreamStatusInfoResponse> GetStreamStatusAsync(Guid id, CancellationToken cancellationToken)
        => ReadAsync<StreamStatusInfoResponse>(SendAsync(HttpMethod.Get, $"api/streams/{Escape(id)}/status", null, null, cancellationToken), cancellationToken);

    public Task<RegisterStaticFileResponse> RegisterFileAsync(RegisterStaticFileRequest body) => RegisterFileAsync(body, CancellationToken.None);

    /// <summary>
    /// System.Text.Json writes the Content byte array as a Base64 string.
    /// </summary>
    public Task<RegisterStaticFileResponse> RegisterFileAsync(RegisterStaticFileRequest body, CancellationToken cancellationToken)
        => ReadAsync<RegisterStaticFileResponse>(SendAsync(HttpMethod.Post, "api/files", null, body, cancellationToken), cancellationToken);

    public Task GetSnapshot2Async(string bucket, string id, string? fiware_service) => GetSnapshot2Async(bucket, id, fiware_service, CancellationToken.None);

    /// <summary>
    /// bucket and id are escaped separately, so each one stays a single path segment even if it
    /// holds a slash.
    /// </summary>
    public Task GetSnapshot2Async(string bucket, string id, string? fiware_service, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Get, $"api/files/{Escape(bucket)}/{Escape(id)}/snapshot", fiware_service, null, cancellationToken));

    public Task PlayHls2Async(string bucket, string id, string path, string? protocol, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service)
        => PlayHls2Async(bucket, id, path, protocol, start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign, fiware_service, CancellationToken.None);

    public Task PlayHls2Async(string bucket, string id, string path, string? protocol, long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign, string? fiware_service, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Get, Url($"api/files/{Escape(bucket)}/{Escape(id)}/{Escape(path)}", [("protocol", protocol), .. MediaQuery(start, end, duration, nimbleSessionId, token, liveMode, service, servicePath, wmsAuthSign)]), fiware_service, null, cancellationToken));

    public Task<Guid> CreateStreamAsync(string? fiware_service, CreateStreamRequest body) => CreateStreamAsync(fiware_service, body, CancellationToken.None);

    /// <summary>
    /// The answer must be a JSON string holding a Guid; any other body makes deserialization throw.
    /// </summary>
    public Task<Guid> CreateStreamAsync(string? fiware_service, CreateStreamRequest body, CancellationToken cancellationToken)
        => ReadAsync<Guid>(SendAsync(HttpMethod.Post, "api/streams", fiware_service, body, cancellationToken), cancellationToken);

    public Task<ICollection<StreamResponse>> GetStreamsAsync(string? fiware_service) => GetStreamsAsync(fiware_service, CancellationToken.None);

    public Task<ICollection<StreamResponse>> GetStreamsAsync(string? fiware_service, CancellationToken cancellationToken)
        => ReadAsync<ICollection<StreamResponse>>(SendAsync(HttpMethod.Get, "api/streams", fiware_service, null, cancellationToken), cancellationToken);

    public Task ReloadStreamsAsync(string? fiware_service) => ReloadStreamsAsync(fiware_service, CancellationToken.None);

    public Task ReloadStreamsAsync(string? fiware_service, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Post, "api/streams/reload", fiware_service, null, cancellationToken));

    public Task DeleteStreamAsync(Guid id) => DeleteStreamAsync(id, CancellationToken.None);

    /// <summary>
    /// No service header is sent here, nor in GetStreamByIdAsync below.
    /// </summary>
    public Task DeleteStreamAsync(Guid id, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Delete, $"api/streams/{Escape(id)}", null, null, cancellationToken));

    public Task UpdateStreamAsync(Guid id, string? fiware_service, CreateStreamRequest body) => UpdateStreamAsync(id, fiware_service, body, CancellationToken.None);

    /// <summary>
    /// Sends CreateStreamRequest again as the PUT body; the response body is discarded.
    /// </summary>
    public Task UpdateStreamAsync(Guid id, string? fiware_service, CreateStreamRequest body, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Put, $"api/streams/{Escape(id)}", fiware_service, body, cancellationToken));

    public Task<StreamResponse> GetStreamByIdAsync(Guid id) => GetStreamByIdAsync(id, CancellationToken.None);

    public Task<StreamResponse> GetStreamByIdAsync(Guid id, CancellationToken cancellationToken)
        => ReadAsync<StreamResponse>(SendAsync(HttpMethod.Get, $"api/streams/{Escape(id)}", null, null, cancellationToken), cancellationToken);

    public Task<RecordResponse> CreateRecordForStreamAsync(Guid id, string? fiware_service, CreateRecordRequest body)
        => CreateRecordForStreamAsync(id, fiware_service, body, CancellationToken.None);

    public Task<RecordResponse> CreateRecordForStreamAsync(Guid id, string? fiware_service, CreateRecordRequest body, CancellationToken cancellationToken)
        => ReadAsync<RecordResponse>(SendAsync(HttpMethod.Post, $"api/streams/{Escape(id)}/records", fiware_service, body, cancellationToken), cancellationToken);

    public Task<FileResponse> BeginArchiveExtractionAsync(Guid id, string? fiware_service, BeginArchiveExtractionRequest body)
        => BeginArchiveExtractionAsync(id, fiware_service, body, CancellationToken.None);

    /// <summary>
    /// FileAsync passes the open response on. The caller owns the returned FileResponse and must
    /// dispose it to release the connection.
    /// </summary>
    public Task<FileResponse> BeginArchiveExtractionAsync(Guid id, string? fiware_service, BeginArchiveExtractionRequest body, CancellationToken cancellationToken)
        => FileAsync(SendAsync(HttpMethod.Post, $"api/streams/{Escape(id)}/archive/extraction", fiware_service, body, cancellationToken), cancellationToken);

    public Task<ExtractArchiveToStorageResponse> ExtractArchiveToStorageAsync(Guid id, string? fiware_service, ExtractArchiveToStorageRequest body)
        => ExtractArchiveToStorageAsync(id, fiware_service, body, CancellationToken.None);

    public Task<ExtractArchiveToStorageResponse> ExtractArchiveToStorageAsync(Guid id, string? fiware_service, ExtractArchiveToStorageRequest body, CancellationToken cancellationToken)
        => ReadAsync<ExtractArchiveToStorageResponse>(SendAsync(HttpMethod.Post, $"api/streams/{Escape(id)}/archive/storage", fiware_service, body, cancellationToken), cancellationToken);

    public Task<FileResponse> GetArchiveThumbnailAsync(Guid id, string? fiware_service, GetArchiveThumbnailRequest body)
        => GetArchiveThumbnailAsync(id, fiware_service, body, CancellationToken.None);

    /// <summary>
    /// Ownership works as in BeginArchiveExtractionAsync: the thumbnail bytes are read from the
    /// stream that the caller disposes.
    /// </summary>
    public Task<FileResponse> GetArchiveThumbnailAsync(Guid id, string? fiware_service, GetArchiveThumbnailRequest body, CancellationToken cancellationToken)
        => FileAsync(SendAsync(HttpMethod.Post, $"api/streams/{Escape(id)}/archive/thumbnail", fiware_service, body, cancellationToken), cancellationToken);

    public Task PurgeDvrForStreamAsync(Guid id, string? fiware_service, CleanupDvrParametersRequest body)
        => PurgeDvrForStreamAsync(id, fiware_service, body, CancellationToken.None);

    /// <summary>
    /// A null Before is still written as before: null in the JSON body, because the Web defaults do
    /// not skip nulls.
    /// </summary>
    public Task PurgeDvrForStreamAsync(Guid id, string? fiware_service, CleanupDvrParametersRequest body, CancellationToken cancellationToken)
        => CheckAsync(SendAsync(HttpMethod.Post, $"api/streams/{Escape(id)}/dvr/purge", fiware_service, body, cancellationToken));

    public Task<ICollection<ArchiveSegmentResponse>> GetArchiveSegmentsAsync(Guid id, long? start, long? end)
        => GetArchiveSegmentsAsync(id, start, end, CancellationToken.None);

    /// <summary>
    /// start and end each drop out when null, so start 100 with end null gives ?start=100.
    /// </summary>
    public Task<ICollection<ArchiveSegmentResponse>> GetArchiveSegmentsAsync(Guid id, long? start, long? end, CancellationToken cancellationToken)
        => ReadAsync<ICollection<ArchiveSegmentResponse>>(SendAsync(HttpMethod.Get, Url($"api/streams/{Escape(id)}/archive/segments", [("start", start), ("end", end)]), null, null, cancellationToken), cancellationToken);

    /// <summary>
    /// Sends one request; the service header goes out only when given, so a forwarding handler can
    /// supply it otherwise. A non-success answer throws <see cref="ApiException"/>.
    /// </summary>
    private async Task<HttpResponseMessage> SendAsync(HttpMethod method, string url, string? fiwareService, object? body, CancellationToken cancellationToken)
    {
        // Disposing the request at method exit also disposes its JSON content. The response it
        // produced stays open.
        using var request = new HttpRequestMessage(method, url);

        // A null service leaves the header out altogether.
        if (fiwareService is not null)
        {
            request.Headers.Add(ApiClientConstants.FiwareHeaderName, fiwareService);
        }

        if (body is not null)
        {
            // The body is serialized by its runtime type with the shared options, so properties
            // come out in camelCase and enums by name.
            request.Content = JsonContent.Create(body, body.GetType(), options: JsonOptions);
        }

        // ResponseHeadersRead returns as soon as the headers arrive and leaves the body
        // unbuffered. FileAsync relies on this to stream the body, while the other finishers read
        // it themselves.
        var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

        // Any status outside 200 to 299 lands here, so a 404 with body "missing" throws
        // ApiException with StatusCode 404 and Response "missing".
        if (!response.IsSuccessStatusCode)
        {
            using (response)
            {
                // The using block disposes the response on the way out of the throw. If
                // cancellation hits while the body is being read, OperationCanceledException
                // escapes instead of ApiException.
                var responseText = await response.Content.ReadAsStringAsync(cancellationToken);
                throw new ApiException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").", (int)response.StatusCode, responseText);
            }
        }

        // From here the caller owns the response; every finisher below either disposes it or
        // passes it on.
        return response;
    }

    private static async Task CheckAsync(Task<HttpResponseMessage> sending)
    {
        // Awaiting surfaces any ApiException or transport error raised in SendAsync, and the body
        // is then disposed unread. No token is needed because nothing is read after the send.
        using var response = await sending;
    }

    private static async Task<T> ReadAsync<T>(Task<HttpResponseMessage> sending, CancellationToken cancellationToken)
    {
        using var response = await sending;
        // For reference types, a JSON null body comes back as null despite the non-nullable return
        // type, and an empty or malformed body throws JsonException.
        return (await response.Content.ReadFromJsonAsync<T>(JsonOptions, cancellationToken))!;
    }

    private static async Task<FileResponse> FileAsync(Task<HttpResponseMessage> sending, CancellationToken cancellationToken)
    {
        var response = await sending;
        // The response is not disposed here: FileResponse takes it along with the body stream and
        // releases both. The status code is always a success code, since failures have already
        // thrown.
        return new FileResponse((int)response.StatusCode, await response.Content.ReadAsStreamAsync(cancellationToken), response);
    }

    /// <summary>
    /// Shared query for the media endpoints, in a fixed order. Null entries drop out in Url, so
    /// setting only start 10 and token t yields start=10&amp;token=t.
    /// </summary>
    private static (string Name, object? Value)[] MediaQuery(long? start, long? end, long? duration, int? nimbleSessionId, string? token, bool? liveMode, string? service, string? servicePath, string? wmsAuthSign)
        => [("start", start), ("end", end), ("duration", duration), ("nimbleSessionId", nimbleSessionId), ("token", token), ("liveMode", liveMode), ("service", service), ("servicePath", servicePath), ("wmsAuthSign", wmsAuthSign)];

    /// <summary>
    /// Appends the query: null values are left out, collections repeat their name for each item.
    /// </summary>
    private static string Url(string path, (string Name, object? Value)[] query)
    {
        var parts = new List<string>();

        foreach (var (name, value) in query)
        {
            // A string is excluded because it is itself a sequence of chars and must stay one
            // value. Other sequences are flattened, and a nullable with no value arrives here
            // boxed as null.
            var items = value is IEnumerable enumerable and not string ? enumerable.Cast<object?>() : [value];
            // Null items are skipped, even inside collections. Names are written unescaped, while
            // values pass through Escape.
            parts.AddRange(items.Where(item => item is not null).Select(item => name + "=" + Escape(item!)));
        }

        // When no pairs survive, the path is returned without a trailing question mark.
        return parts.Count == 0 ? path : path + "?" + string.Join("&", parts);
    }

    /// <summary>
    /// bool is matched first so that true and false go out in lower case rather than as True and
    /// False. Numbers, Guids and enums are formatted with the invariant culture, so digits and the
    /// minus sign do not depend on the current culture. The result is then percent-encoded, turning
    /// a space into %20 and a slash into %2F.
    /// </summary>
    private static string Escape(object value)
        => Uri.EscapeDataString(value switch
        {
            bool flag => flag ? "true" : "false",
            IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString() ?? string.Empty
        });
}
