/*
 * A camera filter with three values. JSON uses the attribute names; query strings get the same
 * names through enum formatting.
 */
namespace Mitevex.ApiClient.MediaStreamer
{
    using System = global::System;

    public enum CameraExistenceType
    {

        [System.Text.Json.Serialization.JsonStringEnumMemberName("All")]
        All = 0, 

        [System.Text.Json.Serialization.JsonStringEnumMemberName("Existing")]
        Existing = 1, 

        [System.Text.Json.Serialization.JsonStringEnumMemberName("NonExisting")]
        NonExisting = 2, 

    }

}
