namespace Mitevex.ApiClient.MediaStreamer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SystemStatusResponse 
    {
        [System.Text.Json.Serialization.JsonPropertyName("systemCpuLoad")]
        [System.Text.Json.Serialization.JsonRequired]
        public double SystemCpuLoad { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("totalPhysicalMemorySize")]
        [System.Text.Json.Serialization.JsonRequired]
        public long TotalPhysicalMemorySize { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("freePhysicalMemorySize")]
        [System.Text.Json.Serialization.JsonRequired]
        public long FreePhysicalMemorySize { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("totalSwapSpaceSize")]
        [System.Text.Json.Serialization.JsonRequired]
        public long TotalSwapSpaceSize { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("freeSwapSpaceSize")]
        [System.Text.Json.Serialization.JsonRequired]
        public long FreeSwapSpaceSize { get; set; }

    }

}
