#pragma warning disable 108 // Disable "CS0108 X hides inherited member X. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114 X hides inherited member X. Did you mean to override the inherited member or us the new keyword?."

namespace Mitevex.ApiClient.MediaStreamer
{
    using System = global::System;

    /// <summary>Categorizes the stream's nature and suggests a behaviour for MediaStreamer</summary>
    /// <example>Main</example>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.1.0 (NJsonSchema v11.5.1.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum StreamType
    {

        [System.Text.Json.Serialization.JsonStringEnumMemberName("Main")]
        Main = 0, 

        [System.Text.Json.Serialization.JsonStringEnumMemberName("SubStream")]
        SubStream = 1, 

        [System.Text.Json.Serialization.JsonStringEnumMemberName("BlockedArchive")]
        BlockedArchive = 2, 

    }

}

#pragma warning restore  108
#pragma warning restore  114
