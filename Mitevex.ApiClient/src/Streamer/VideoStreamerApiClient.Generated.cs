namespace Mitevex.ApiClient.Streamer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IVideoStreamerApiClient
    {
        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ProviderDto>> GetProvidersAsync();

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ProviderDto>> GetProvidersAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CameraInfoDto>> GetCamerasAsync(string provider, CameraExistenceType? cameraExistence, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CameraInfoDto>> GetCamerasAsync(string provider, CameraExistenceType? cameraExistence, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CameraInfoDto>> GetProviderCamerasAsync(string provider, System.Collections.Generic.IEnumerable<string> ids);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CameraInfoDto>> GetProviderCamerasAsync(string provider, System.Collections.Generic.IEnumerable<string> ids, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task GetSnapshotAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task GetSnapshotAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ExportDvrAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ExportDvrAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DvrTimelineInfo>> GetAvailableRecordsAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DvrTimelineInfo>> GetAvailableRecordsAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PlayHlsAsync(System.Guid id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PlayHlsAsync(System.Guid id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task GetSegmentsAsync(System.Guid id, string path, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task GetSegmentsAsync(System.Guid id, string path, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PlayLiveAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PlayLiveAsync(System.Guid id, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SessionDto>> GetActiveSessionsAsync();

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SessionDto>> GetActiveSessionsAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteActiveSessionAsync(long id);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteActiveSessionAsync(long id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteActiveSessionsAsync(System.Collections.Generic.IEnumerable<long> body);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteActiveSessionsAsync(System.Collections.Generic.IEnumerable<long> body, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task GetSnapshotAsync2Async(string id, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task GetSnapshotAsync2Async(string id, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task GetSnapshotAsync3Async(string id, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task GetSnapshotAsync3Async(string id, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PlayHlsAsync2Async(string id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PlayHlsAsync2Async(string id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PlayHlsAsync3Async(string id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PlayHlsAsync3Async(string id, string path, string protocol, long? start, long? end, long? duration, int? nimbleSessionId, string token, bool? liveMode, bool? isLive, string service, string servicePath, System.Collections.Generic.IEnumerable<object> values, string wmsAuthSign, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RecordInfoDto> GetRecordInfoAsync(string id, string fileType, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RecordInfoDto> GetRecordInfoAsync(string id, string fileType, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RecordInfoDto> GetRecordInfoAsync2Async(string id, string fileType, string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RecordInfoDto> GetRecordInfoAsync2Async(string id, string fileType, string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SystemStatusDto> GetServerStatusAsync();

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SystemStatusDto> GetServerStatusAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ExtendedRtmpSummaryStreamsInfoDto> GetRtmpStatusAsync(bool fillStreams);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ExtendedRtmpSummaryStreamsInfoDto> GetRtmpStatusAsync(bool fillStreams, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ExtendedDvrSummaryStreamsInfoDto> GetDvrStatusAsync(bool fillStreams);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ExtendedDvrSummaryStreamsInfoDto> GetDvrStatusAsync(bool fillStreams, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ExtendedMpegSummaryStreamsInfoDto> GetMpegStatusAsync(bool fillStreams);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ExtendedMpegSummaryStreamsInfoDto> GetMpegStatusAsync(bool fillStreams, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> CreateStreamAsync(string fiware_service, CreateStreamDto body);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> CreateStreamAsync(string fiware_service, CreateStreamDto body, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<StreamDto>> GetStreamsAsync(string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<StreamDto>> GetStreamsAsync(string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ReloadStreamsAsync(string fiware_service);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ReloadStreamsAsync(string fiware_service, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteStreamAsync(System.Guid id);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteStreamAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateStreamAsync(System.Guid id, string fiware_service, CreateStreamDto body);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateStreamAsync(System.Guid id, string fiware_service, CreateStreamDto body, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<StreamDto> GetStreamByIdAsync(System.Guid id);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<StreamDto> GetStreamByIdAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RecordDto> CreateRecordForStreamAsync(System.Guid id, string fiware_service, CreateRecordDto body);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RecordDto> CreateRecordForStreamAsync(System.Guid id, string fiware_service, CreateRecordDto body, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PurgeDvrForStreamAsync(System.Guid id, string fiware_service, CleanupDvrParametersDto body);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task PurgeDvrForStreamAsync(System.Guid id, string fiware_service, CleanupDvrParametersDto body, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ArchiveSegmentDto>> GetArchiveSegmentsAsync(System.Guid id, long? start, long? end);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ArchiveSegmentDto>> GetArchiveSegmentsAsync(System.Guid id, long? start, long? end, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<StreamStatusInfoDto> GetStreamStatusAsync(System.Guid id);

        /// <returns>Success</returns>
        /// <exception cref="VideoStreamerApiClientServerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<StreamStatusInfoDto> GetStreamStatusAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum MediaProxyType
    {
        [System.Runtime.Serialization.EnumMember(Value = "LiveSnapshot")]
        LiveSnapshot = 0,

        [System.Runtime.Serialization.EnumMember(Value = "LiveVideo")]
        LiveVideo = 1,

        [System.Runtime.Serialization.EnumMember(Value = "DvrSnapshot")]
        DvrSnapshot = 2,

        [System.Runtime.Serialization.EnumMember(Value = "DvrHlsVideo")]
        DvrHlsVideo = 3,

        [System.Runtime.Serialization.EnumMember(Value = "DvrExport")]
        DvrExport = 4,

        [System.Runtime.Serialization.EnumMember(Value = "StaticFileHlsVideo")]
        StaticFileHlsVideo = 5,
    }
}
