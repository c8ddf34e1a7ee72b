#pragma warning disable 108 // Disable "CS0108 X hides inherited member X. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114 X hides inherited member X. Did you mean to override the inherited member or us the new keyword?."

namespace Mitevex.ApiClient.MediaStreamer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.6.1.0 (NJsonSchema v11.5.1.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IMediaStreamerApiClient
    {

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ProviderResponse>> GetProvidersAsync();
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ProviderResponse>> GetProvidersAsync(System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CameraInfoResponse>> GetCamerasAsync(string provider, CameraExistenceType? cameraExistence, string fiware_service);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CameraInfoResponse>> GetCamerasAsync(string provider, CameraExistenceType? cameraExistence, string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CameraInfoResponse>> GetProviderCamerasAsync(string provider, System.Collections.Generic.IEnumerable<string> ids);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CameraInfoResponse>> GetProviderCamerasAsync(string provider, System.Collections.Generic.IEnumerable<string> ids, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task GetSnapshotAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task GetSnapshotAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task ExportDvrAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task ExportDvrAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DvrTimelineInfoResponse>> GetAvailableRecordsAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DvrTimelineInfoResponse>> GetAvailableRecordsAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task PlayHlsAsync(System.Guid id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task PlayHlsAsync(System.Guid id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task GetSegmentsAsync(System.Guid id, string path, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task GetSegmentsAsync(System.Guid id, string path, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task PlayLiveAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task PlayLiveAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SessionResponse>> GetActiveSessionsAsync();
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SessionResponse>> GetActiveSessionsAsync(System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteActiveSessionAsync(long id);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteActiveSessionAsync(long id, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteActiveSessionsAsync(System.Collections.Generic.IEnumerable<long> body);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteActiveSessionsAsync(System.Collections.Generic.IEnumerable<long> body, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<SystemStatusResponse> GetServerStatusAsync();
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<SystemStatusResponse> GetServerStatusAsync(System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ExtendedRtmpSummaryStreamsInfoResponse> GetRtmpStatusAsync(bool fillStreams);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ExtendedRtmpSummaryStreamsInfoResponse> GetRtmpStatusAsync(bool fillStreams, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ExtendedDvrSummaryStreamsInfoResponse> GetDvrStatusAsync(bool fillStreams);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ExtendedDvrSummaryStreamsInfoResponse> GetDvrStatusAsync(bool fillStreams, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ExtendedMpegSummaryStreamsInfoResponse> GetMpegStatusAsync(bool fillStreams);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ExtendedMpegSummaryStreamsInfoResponse> GetMpegStatusAsync(bool fillStreams, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<StreamStatusInfoResponse> GetStreamStatusAsync(System.Guid id);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<StreamStatusInfoResponse> GetStreamStatusAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

    /// <summary>Registers an arbitrary static file, making it available to this MediaStreamer as an HTTP static file resource that can be used as the path portion of a VOD HLS url. This method streams the file to the HTTP endpoint. Note that if you want to supply files that are entirely VOD HLS media on their own, you need to provide a full valid .m3u8 file plus at least one .ts segment with matching ID string of 32 hexadecimal digits that is the ASCII text of the MD5 hash of the bytes of the file.</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<RegisterStaticFileResponse> RegisterFileAsync(RegisterStaticFileRequest body);
    
    /// <summary>Registers an arbitrary static file, making it available to this MediaStreamer as an HTTP static file resource that can be used as the path portion of a VOD HLS url. This method streams the file to the HTTP endpoint. Note that if you want to supply files that are entirely VOD HLS media on their own, you need to provide a full valid .m3u8 file plus at least one .ts segment with matching ID string of 32 hexadecimal digits that is the ASCII text of the MD5 hash of the bytes of the file.</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<RegisterStaticFileResponse> RegisterFileAsync(RegisterStaticFileRequest body, System.Threading.CancellationToken cancellationToken);

    /// <summary>Returns a snapshot JPEG for the given bucket / file URL ID string as returned by the stream-and-file registration API calls of MediaStreamer.</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task GetSnapshot2Async(string bucket, string id, string fiware_service);
    
    /// <summary>Returns a snapshot JPEG for the given bucket / file URL ID string as returned by the stream-and-file registration API calls of MediaStreamer.</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task GetSnapshot2Async(string bucket, string id, string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <summary>Returns a file's content for the given bucket / file URL ID string as returned by the stream-and-file registration API calls of MediaStreamer. This method is agnostic to the type of file being returned.</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task PlayHls2Async(string bucket, string id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service);
    
    /// <summary>Returns a file's content for the given bucket / file URL ID string as returned by the stream-and-file registration API calls of MediaStreamer. This method is agnostic to the type of file being returned.</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task PlayHls2Async(string bucket, string id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, string service, string servicePath, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <summary>Registers a MediaStreamer stream</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Guid> CreateStreamAsync(string fiware_service, CreateStreamRequest body);
    
    /// <summary>Registers a MediaStreamer stream</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Guid> CreateStreamAsync(string fiware_service, CreateStreamRequest body, System.Threading.CancellationToken cancellationToken);

    /// <summary>Retrieves all stream configuration data</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<StreamResponse>> GetStreamsAsync(string fiware_service);
    
    /// <summary>Retrieves all stream configuration data</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<StreamResponse>> GetStreamsAsync(string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task ReloadStreamsAsync(string fiware_service);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task ReloadStreamsAsync(string fiware_service, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteStreamAsync(System.Guid id);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task DeleteStreamAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task UpdateStreamAsync(System.Guid id, string fiware_service, CreateStreamRequest body);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task UpdateStreamAsync(System.Guid id, string fiware_service, CreateStreamRequest body, System.Threading.CancellationToken cancellationToken);

    /// <summary>Retrieves stream configuration data</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<StreamResponse> GetStreamByIdAsync(System.Guid id);
    
    /// <summary>Retrieves stream configuration data</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<StreamResponse> GetStreamByIdAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<RecordResponse> CreateRecordForStreamAsync(System.Guid id, string fiware_service, CreateRecordRequest body);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<RecordResponse> CreateRecordForStreamAsync(System.Guid id, string fiware_service, CreateRecordRequest body, System.Threading.CancellationToken cancellationToken);

    /// <summary>Generates a MediaStreamer ID for a file that's about to be uploaded to a specified archive, for the purposes of creating temporary URLs for its content.</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<FileResponse> BeginArchiveExtractionAsync(System.Guid id, string fiware_service, BeginArchiveExtractionRequest body);
    
    /// <summary>Generates a MediaStreamer ID for a file that's about to be uploaded to a specified archive, for the purposes of creating temporary URLs for its content.</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<FileResponse> BeginArchiveExtractionAsync(System.Guid id, string fiware_service, BeginArchiveExtractionRequest body, System.Threading.CancellationToken cancellationToken);

    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ExtractArchiveToStorageResponse> ExtractArchiveToStorageAsync(System.Guid id, string fiware_service, ExtractArchiveToStorageRequest body);
    
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<ExtractArchiveToStorageResponse> ExtractArchiveToStorageAsync(System.Guid id, string fiware_service, ExtractArchiveToStorageRequest body, System.Threading.CancellationToken cancellationToken);

    /// <summary>Returns a snapshot JPEG from the given archived content</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<FileResponse> GetArchiveThumbnailAsync(System.Guid id, string fiware_service, GetArchiveThumbnailRequest body);
    
    /// <summary>Returns a snapshot JPEG from the given archived content</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<FileResponse> GetArchiveThumbnailAsync(System.Guid id, string fiware_service, GetArchiveThumbnailRequest body, System.Threading.CancellationToken cancellationToken);

    /// <summary>Cleanses a DVR of its content, including any and all exports, dvr segments and snapshots available</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task PurgeDvrForStreamAsync(System.Guid id, string fiware_service, CleanupDvrParametersRequest body);
    
    /// <summary>Cleanses a DVR of its content, including any and all exports, dvr segments and snapshots available</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task PurgeDvrForStreamAsync(System.Guid id, string fiware_service, CleanupDvrParametersRequest body, System.Threading.CancellationToken cancellationToken);

    /// <summary>Returns the archive segments that are available in the given time range in the sorted order of their start times</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ArchiveSegmentResponse>> GetArchiveSegmentsAsync(System.Guid id, long? start, long? end);
    
    /// <summary>Returns the archive segments that are available in the given time range in the sorted order of their start times</summary>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ArchiveSegmentResponse>> GetArchiveSegmentsAsync(System.Guid id, long? start, long? end, System.Threading.CancellationToken cancellationToken);
    }
}

#pragma warning restore  108
#pragma warning restore  114
