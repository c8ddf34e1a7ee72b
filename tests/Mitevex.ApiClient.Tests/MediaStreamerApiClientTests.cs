using Mitevex.ApiClient.MediaStreamer;

namespace Mitevex.ApiClient.Tests;

public class MediaStreamerApiClientTests
{
    private static readonly string[] LabProvider = ["--Providers:lab:0:id=c1", "--Providers:lab:0:url=rtsp://lab/1", "--Providers:lab:1:id=c2", "--Providers:lab:1:url=rtsp://lab/2"];

    private static CreateStreamRequest Stream(string url) => new() { Name = url, Url = url, Type = StreamType.Main };

    [Fact]
    public async Task ProvidersAndCameras()
    {
        await using var server = await StandIn.StartAsync(LabProvider);
        var client = server.Client();

        Assert.Contains(await client.GetProvidersAsync(), provider => provider.Name == "lab");
        // A null existence filter returns both cameras in their configured order, even though
        // tenant t1 has no streams yet.
        Assert.Equal(["c1", "c2"], (await client.GetCamerasAsync("lab", null, "t1")).Select(camera => camera.Id));
        // The unknown id c9 is dropped rather than failing the call, so only c2 comes back.
        Assert.Equal(["c2"], (await client.GetProviderCamerasAsync("lab", ["c9", "c2"])).Select(camera => camera.Id));
    }

    [Fact]
    public async Task CameraExistenceFollowsTheTenantsStreams()
    {
        await using var server = await StandIn.StartAsync(LabProvider);
        var client = server.Client();
        // Creating this stream in tenant t1 is what makes camera c1 count as existing for t1.
        await client.CreateStreamAsync("t1", Stream("rtsp://lab/1"));

        Assert.Equal(["c1"], (await client.GetCamerasAsync("lab", CameraExistenceType.Existing, "t1")).Select(camera => camera.Id));
        Assert.Equal(["c2"], (await client.GetCamerasAsync("lab", CameraExistenceType.NonExisting, "t1")).Select(camera => camera.Id));
        // Existence is judged per tenant, so t2, which has no streams, sees no existing cameras.
        Assert.Empty(await client.GetCamerasAsync("lab", CameraExistenceType.Existing, "t2"));
    }

    [Fact]
    public async Task Streams()
    {
        await using var server = await StandIn.StartAsync();
        var client = server.Client();
        var gate = await client.CreateStreamAsync("t1", Stream("rtsp://gate"));
        await client.CreateStreamAsync("t1", Stream("rtsp://yard"));
        await client.CreateStreamAsync("t2", Stream("rtsp://dock"));

        // Only t1's two streams are counted; the dock stream belongs to t2.
        Assert.Equal(2, (await client.GetStreamsAsync("t1")).Count);
        // The update replaces the name and type, and the stream keeps its id, so it can still be
        // read back through the same id.
        await client.UpdateStreamAsync(gate, "t1", new CreateStreamRequest { Name = "gate-2", Url = "rtsp://gate", Type = StreamType.SubStream });
        var updated = await client.GetStreamByIdAsync(gate);
        Assert.Equal(("gate-2", StreamType.SubStream), (updated.Name, updated.Type));
        // Reload is only expected to succeed. The list read at the end shows that deleting gate
        // left only yard in t1.
        await client.ReloadStreamsAsync("t1");
        await client.DeleteStreamAsync(gate);
        Assert.Equal(["rtsp://yard"], (await client.GetStreamsAsync("t1")).Select(stream => stream.Url));
    }

    [Fact]
    public async Task MediaOfAStream()
    {
        await using var server = await StandIn.StartAsync();
        var client = server.Client();
        var id = await client.CreateStreamAsync("t1", Stream("rtsp://gate"));
        // The record spanning 100 to 200 is what the available-records query at time 150 finds
        // further down.
        await client.CreateRecordForStreamAsync(id, "t1", new CreateRecordRequest { Start = 100, End = 200 });

        // The positional nulls are optional query values. These playback calls are only expected
        // to complete without an ApiException.
        await client.PlayLiveAsync(id, null, null, null, null, null, true, null, null, null);
        await client.PlayHlsAsync(id, "index.m3u8", "http", 100, 200, null, null, null, null, null, null, null, "t1");
        await client.GetSegmentsAsync(id, "segment-1.ts", 100, 200, 10, 7, "token", false, "svc", "/path", "sign", "t1");
        await client.GetSnapshotAsync(id, 150, null, null, null, null, null, null, null, null, "t1");
        await client.ExportDvrAsync(id, 100, 200, null, null, null, null, null, null, null, "t1");
        // Time 150 lies inside 100..200, so the single record comes back. Time 250 lies outside
        // it, so the next query returns nothing.
        Assert.Equal([(100L, 200L)], (await client.GetAvailableRecordsAsync(id, 150, null, null, null, null, null, null, null, null, "t1")).Select(record => (record.Start, record.End)));
        Assert.Empty(await client.GetAvailableRecordsAsync(id, 250, null, null, null, null, null, null, null, null, "t1"));

        // A fresh random id matches no stream, and the server's 404 surfaces as
        // ApiException.StatusCode.
        var error = await Assert.ThrowsAsync<ApiException>(() => client.PlayLiveAsync(Guid.NewGuid(), null, null, null, null, null, null, null, null, null));
        Assert.Equal(404, error.StatusCode);
    }

    [Fact]
    public async Task Sessions()
    {
        await using var server = await StandIn.StartAsync();
        var client = server.Client();
        var id = await client.CreateStreamAsync("t1", Stream("rtsp://gate"));
        // Each play call, live here and HLS on the next line, opens its own session, so two
        // sessions name the same stream.
        await client.PlayLiveAsync(id, null, null, null, null, null, null, null, null, null);
        await client.PlayHlsAsync(id, "index.m3u8", null, null, null, null, null, null, null, null, null, null, null);

        var sessions = await client.GetActiveSessionsAsync();
        Assert.Equal([id, id], sessions.Select(session => session.StreamId));
        await client.DeleteActiveSessionAsync(sessions.First().Id);
        // The unknown id 999 in the batch does not make the call fail, and both sessions end up
        // deleted.
        await client.DeleteActiveSessionsAsync([sessions.Last().Id, 999]);
        Assert.Empty(await client.GetActiveSessionsAsync());
    }

    [Fact]
    public async Task Status()
    {
        await using var server = await StandIn.StartAsync();
        var client = server.Client();
        // The URL scheme decides which status list a stream appears in: the rtmp stream shows
        // under RTMP status, and the rtsp stream with a record shows under DVR status.
        var rtmp = await client.CreateStreamAsync("t1", Stream("rtmp://yard"));
        var rtsp = await client.CreateStreamAsync("t1", Stream("rtsp://gate"));
        await client.CreateRecordForStreamAsync(rtsp, "t1", new CreateRecordRequest { Start = 1, End = 2 });
        await client.PlayLiveAsync(rtsp, null, null, null, null, null, null, null, null, null);

        Assert.True((await client.GetServerStatusAsync()).TotalPhysicalMemorySize > 0);
        Assert.Equal(rtmp, Assert.Single((await client.GetRtmpStatusAsync(true)).Streams!).Id);
        Assert.Equal(rtsp, Assert.Single((await client.GetDvrStatusAsync(true)).Streams!).Id);
        var mpeg = await client.GetMpegStatusAsync(false);
        // With the flag false the stream list is left null while the count is still reported.
        Assert.Equal((1, null), (mpeg.Count, mpeg.Streams));
        var status = await client.GetStreamStatusAsync(rtsp);
        // The session count of 1 comes from the single live play above.
        Assert.Equal((rtsp, 1), (status.Id, status.Sessions));
    }

    [Fact]
    public async Task StaticFiles()
    {
        await using var server = await StandIn.StartAsync();
        var client = server.Client();

        // Files are addressed by bucket and id together. Reusing this id under another bucket
        // further down gives 404.
        var file = await client.RegisterFileAsync(new RegisterStaticFileRequest { Bucket = "vod", Content = "#EXTM3U\n"u8.ToArray() });
        await client.GetSnapshot2Async("vod", file.Id, "t1");
        await client.PlayHls2Async("vod", file.Id, "index.m3u8", "http", null, null, null, null, null, null, null, null, null, "t1");

        var error = await Assert.ThrowsAsync<ApiException>(() => client.GetSnapshot2Async("other", file.Id, "t1"));
        Assert.Equal(404, error.StatusCode);
    }

    [Fact]
    public async Task RecordsAndArchive()
    {
        await using var server = await StandIn.StartAsync();
        var client = server.Client();
        var id = await client.CreateStreamAsync("t1", Stream("rtsp://gate"));
        // The 300..400 record is created before the 100..200 one, yet the segment list is expected
        // in start order, 100 then 300.
        var record = await client.CreateRecordForStreamAsync(id, "t1", new CreateRecordRequest { Start = 300, End = 400 });
        await client.CreateRecordForStreamAsync(id, "t1", new CreateRecordRequest { Start = 100, End = 200 });

        Assert.Equal((id, 300L, 400L), (record.StreamId, record.Start, record.End));
        Assert.Equal([100L, 300L], (await client.GetArchiveSegmentsAsync(id, null, null)).Select(segment => segment.Start));
        // The window 150..250 overlaps only the 100..200 segment.
        Assert.Equal([100L], (await client.GetArchiveSegmentsAsync(id, 150, 250)).Select(segment => segment.Start));
        // Thumbnail and extraction results are disposable and carry a response stream, so each one
        // is read and disposed inside its own using block.
        using (var thumbnail = await client.GetArchiveThumbnailAsync(id, "t1", new GetArchiveThumbnailRequest { Time = 150 }))
        {
            Assert.Equal((200, 0xFF), (thumbnail.StatusCode, thumbnail.Stream.ReadByte()));
        }
        using (var extraction = await client.BeginArchiveExtractionAsync(id, "t1", new BeginArchiveExtractionRequest { FileName = "clip.mp4" }))
        {
            Assert.NotEmpty(await new StreamReader(extraction.Stream).ReadToEndAsync());
        }
        Assert.NotEmpty((await client.ExtractArchiveToStorageAsync(id, "t1", new ExtractArchiveToStorageRequest { Start = 120, End = 180 })).Id);
        // Purging before 250 removes the 100..200 segment and leaves only the one starting at 300.
        await client.PurgeDvrForStreamAsync(id, "t1", new CleanupDvrParametersRequest { Before = 250 });
        Assert.Equal([300L], (await client.GetArchiveSegmentsAsync(id, null, null)).Select(segment => segment.Start));
    }
}
