// Stand-in for the MediaStreamer server and its sign-in service, for trying and testing the client
// libraries: a plain in-memory minimal API over the library's own request and response classes.
// It keeps streams, records, sessions and files only while it runs; no media is served.
using System.Diagnostics;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text.Json.Serialization;
using Mitevex.ApiClient.Abstractions;
using Mitevex.ApiClient.MediaStreamer;

MediaStreamerServer.StandInServer.Build(args).Run();

namespace MediaStreamerServer
{
    public static class StandInServer
    {
        private sealed record StoredStream(string Tenant, StreamResponse Stream, List<RecordResponse> Records);

        /// <summary>
        /// Builds the app from command-line style args (settings such as --urls or --Auth:ClientId= override appsettings.json).
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));
            var app = builder.Build();

            var clientId = app.Configuration["Auth:ClientId"];
            var clientSecret = app.Configuration["Auth:ClientSecret"];
            var realms = app.Configuration.GetSection("Auth:Realms").Get<string[]>() ?? [];
            var providers = app.Configuration.GetSection("Providers").GetChildren().ToDictionary(section => section.Key, section => section.Get<CameraInfoResponse[]>() ?? []);

            var gate = new SemaphoreSlim(1);
            var tokens = new HashSet<string>();
            var streams = new Dictionary<Guid, StoredStream>();
            var sessions = new Dictionary<long, SessionResponse>();
            var files = new Dictionary<(string Bucket, string Id), byte[]>();
            long lastSessionId = 0;
            byte[] jpeg = [0xFF, 0xD8, 0xFF, 0xD9];

            // One request at a time over the in-memory state; api/ calls need an issued bearer token when a client id is set.
            app.Use(async (context, next) =>
            {
                await gate.WaitAsync();
                try
                {
                    if (!string.IsNullOrEmpty(clientId) && context.Request.Path.StartsWithSegments("/api")
                        && !(AuthenticationHeaderValue.TryParse(context.Request.Headers.Authorization, out var header)
                            && header.Scheme == "Bearer" && header.Parameter is not null && tokens.Contains(header.Parameter)))
                    {
                        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                        return;
                    }

                    await next(context);
                }
                finally
                {
                    gate.Release();
                }
            });

            string Tenant(HttpRequest request) => request.Headers[ApiClientConstants.FiwareHeaderName].ToString();

            bool Overlaps(RecordResponse record, long? start, long? end) => (start is null || record.End >= start) && (end is null || record.Start <= end);

            bool Covers(RecordResponse record, long start, long end) => record.Start <= start && record.End >= end;

            IResult WithStream(Guid id, Func<StoredStream, IResult> answer) => streams.TryGetValue(id, out var stored) ? answer(stored) : Results.NotFound();

            IResult OpenSession(Guid id) => WithStream(id, stored =>
            {
                var session = new SessionResponse { Id = ++lastSessionId, StreamId = id };
                sessions.Add(session.Id, session);
                return Results.Text($"#EXTM3U\n# session {session.Id}\n", "application/vnd.apple.mpegurl");
            });

            IResult StreamsOfKind(Func<StoredStream, bool> kind, bool fillStreams, Func<int, ICollection<StreamResponse>?, object> response)
            {
                var matching = streams.Values.Where(kind).Select(stored => stored.Stream).ToList();
                return Results.Ok(response(matching.Count, fillStreams ? matching : null));
            }

            app.MapPost(ApiClientConstants.TokenEndpoint, async (HttpRequest request) =>
            {
                var form = await request.ReadFormAsync();
                if (!realms.Contains(Tenant(request))) return Results.BadRequest(new { error = "invalid_request" });
                if (form["grant_type"] != "client_credentials") return Results.BadRequest(new { error = "unsupported_grant_type" });
                if (form["client_id"] != clientId || form["client_secret"] != clientSecret) return Results.Json(new { error = "invalid_client" }, statusCode: StatusCodes.Status401Unauthorized);

                var token = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(32));
                tokens.Add(token);
                return Results.Ok(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
            });

            app.MapGet("api/providers", () => providers.Keys.Select(name => new ProviderResponse { Name = name }));

            app.MapGet("api/providers/{provider}/cameras", (string provider, CameraExistenceType? cameraExistence, HttpRequest request) =>
            {
                if (!providers.TryGetValue(provider, out var cameras)) return Results.NotFound();
                var tenant = Tenant(request);
                bool Exists(CameraInfoResponse camera) => streams.Values.Any(stored => stored.Tenant == tenant && stored.Stream.Url == camera.Url);
                return Results.Ok(cameras
                    .Where(camera => cameraExistence switch { CameraExistenceType.Existing => Exists(camera), CameraExistenceType.NonExisting => !Exists(camera), _ => true }));
            });

            app.MapGet("api/providers/{provider}/cameras/by-ids", (string provider, string[] ids) => providers.TryGetValue(provider, out var cameras)
                ? Results.Ok(cameras.Where(camera => ids.Contains(camera.Id)))
                : Results.NotFound());

            app.MapGet("api/media/{id:guid}/snapshot", (Guid id) => WithStream(id, stored => Results.Bytes(jpeg, "image/jpeg")));
            app.MapGet("api/media/{id:guid}/export", (Guid id) => WithStream(id, stored => Results.Text($"export of {stored.Stream.Name}")));
            app.MapGet("api/media/{id:guid}/segments/{path}", (Guid id, string path) => WithStream(id, stored => Results.Text($"segment {path} of {stored.Stream.Name}")));
            app.MapGet("api/media/{id:guid}/live", (Guid id) => OpenSession(id));
            app.MapGet("api/media/{id:guid}/hls/{path}", (Guid id, string path) => OpenSession(id));
            app.MapGet("api/media/{id:guid}/records", (Guid id, long? start, long? end) => WithStream(id, stored => Results.Ok(stored.Records
                .Where(record => Overlaps(record, start, end))
                .Select(record => new DvrTimelineInfoResponse { Start = record.Start, End = record.End }))));

            app.MapGet("api/sessions", () => sessions.Values);
            app.MapDelete("api/sessions/{id:long}", (long id) => sessions.Remove(id) ? Results.Ok() : Results.NotFound());
            app.MapDelete("api/sessions", ([Microsoft.AspNetCore.Mvc.FromBody] long[] ids) =>
            {
                foreach (var id in ids) sessions.Remove(id);
                return Results.Ok();
            });

            app.MapGet("api/status", () =>
            {
                var process = Process.GetCurrentProcess();
                var memory = GC.GetGCMemoryInfo();
                // Linux tells the machine's figures in /proc/meminfo (kB); elsewhere the runtime's view of memory is used.
                var meminfo = File.Exists("/proc/meminfo")
                    ? File.ReadLines("/proc/meminfo").Select(line => line.Split(':')).ToDictionary(parts => parts[0], parts => long.Parse(parts[1].Trim().Split(' ')[0]) * 1024)
                    : new() { ["MemTotal"] = memory.TotalAvailableMemoryBytes, ["MemAvailable"] = memory.TotalAvailableMemoryBytes - memory.MemoryLoadBytes };
                return new SystemStatusResponse
                {
                    SystemCpuLoad = process.TotalProcessorTime.TotalSeconds / ((DateTime.Now - process.StartTime).TotalSeconds * Environment.ProcessorCount),
                    TotalPhysicalMemorySize = meminfo["MemTotal"],
                    FreePhysicalMemorySize = meminfo["MemAvailable"],
                    TotalSwapSpaceSize = meminfo.GetValueOrDefault("SwapTotal"),
                    FreeSwapSpaceSize = meminfo.GetValueOrDefault("SwapFree")
                };
            });
            app.MapGet("api/status/rtmp", (bool fillStreams) => StreamsOfKind(stored => stored.Stream.Url.StartsWith("rtmp"), fillStreams,
                (count, list) => new ExtendedRtmpSummaryStreamsInfoResponse { Count = count, Streams = list }));
            app.MapGet("api/status/mpeg", (bool fillStreams) => StreamsOfKind(stored => !stored.Stream.Url.StartsWith("rtmp"), fillStreams,
                (count, list) => new ExtendedMpegSummaryStreamsInfoResponse { Count = count, Streams = list }));
            app.MapGet("api/status/dvr", (bool fillStreams) => StreamsOfKind(stored => stored.Records.Count > 0, fillStreams,
                (count, list) => new ExtendedDvrSummaryStreamsInfoResponse { Count = count, Streams = list }));
            app.MapGet("api/streams/{id:guid}/status", (Guid id) => WithStream(id, stored =>
                Results.Ok(new StreamStatusInfoResponse { Id = id, Sessions = sessions.Values.Count(session => session.StreamId == id) })));

            app.MapPost("api/files", (RegisterStaticFileRequest body) =>
            {
                var id = Convert.ToHexStringLower(MD5.HashData(body.Content));
                files[(body.Bucket, id)] = body.Content;
                return new RegisterStaticFileResponse { Bucket = body.Bucket, Id = id };
            });
            app.MapGet("api/files/{bucket}/{id}/snapshot", (string bucket, string id) => files.TryGetValue((bucket, id), out var content) ? Results.Bytes(content, "image/jpeg") : Results.NotFound());
            app.MapGet("api/files/{bucket}/{id}/{path}", (string bucket, string id, string path) => files.TryGetValue((bucket, id), out var content) ? Results.Bytes(content) : Results.NotFound());

            app.MapPost("api/streams", (CreateStreamRequest body, HttpRequest request) =>
            {
                var stream = new StreamResponse { Id = Guid.NewGuid(), Name = body.Name, Url = body.Url, Type = body.Type };
                streams.Add(stream.Id, new StoredStream(Tenant(request), stream, []));
                return stream.Id;
            });
            app.MapGet("api/streams", (HttpRequest request) => streams.Values.Where(stored => stored.Tenant == Tenant(request)).Select(stored => stored.Stream));
            app.MapPost("api/streams/reload", () => Results.Ok());
            app.MapGet("api/streams/{id:guid}", (Guid id) => WithStream(id, stored => Results.Ok(stored.Stream)));
            app.MapPut("api/streams/{id:guid}", (Guid id, CreateStreamRequest body) => WithStream(id, stored =>
            {
                (stored.Stream.Name, stored.Stream.Url, stored.Stream.Type) = (body.Name, body.Url, body.Type);
                return Results.Ok();
            }));
            app.MapDelete("api/streams/{id:guid}", (Guid id) => streams.Remove(id) ? Results.Ok() : Results.NotFound());

            app.MapPost("api/streams/{id:guid}/records", (Guid id, CreateRecordRequest body) => WithStream(id, stored =>
            {
                var record = new RecordResponse { Id = Guid.NewGuid(), StreamId = id, Start = body.Start, End = body.End };
                stored.Records.Add(record);
                return Results.Ok(record);
            }));
            app.MapPost("api/streams/{id:guid}/archive/extraction", (Guid id, BeginArchiveExtractionRequest body) => WithStream(id, stored => Results.Text(Guid.NewGuid().ToString("N"))));
            app.MapPost("api/streams/{id:guid}/archive/storage", (Guid id, ExtractArchiveToStorageRequest body) => WithStream(id, stored => stored.Records.Any(record => Covers(record, body.Start, body.End))
                ? Results.Ok(new ExtractArchiveToStorageResponse { Id = Guid.NewGuid().ToString("N") })
                : Results.NotFound()));
            app.MapPost("api/streams/{id:guid}/archive/thumbnail", (Guid id, GetArchiveThumbnailRequest body) => WithStream(id, stored => stored.Records.Any(record => Covers(record, body.Time, body.Time))
                ? Results.Bytes(jpeg, "image/jpeg")
                : Results.NotFound()));
            app.MapPost("api/streams/{id:guid}/dvr/purge", (Guid id, CleanupDvrParametersRequest body) => WithStream(id, stored =>
            {
                stored.Records.RemoveAll(record => body.Before is null || record.End < body.Before);
                return Results.Ok();
            }));
            app.MapGet("api/streams/{id:guid}/archive/segments", (Guid id, long? start, long? end) => WithStream(id, stored => Results.Ok(stored.Records
                .Where(record => Overlaps(record, start, end))
                .OrderBy(record => record.Start)
                .Select(record => new ArchiveSegmentResponse { Start = record.Start, End = record.End }))));

            return app;
        }
    }
}
