using System = global::System;

namespace Mitevex.ApiClient.Streamer
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SystemStatusDto 
    {
        [Newtonsoft.Json.JsonProperty("systemCpuLoad", Required = Newtonsoft.Json.Required.Always)]
        public double SystemCpuLoad { get; set; }

        [Newtonsoft.Json.JsonProperty("totalPhysicalMemorySize", Required = Newtonsoft.Json.Required.Always)]
        public long TotalPhysicalMemorySize { get; set; }

        [Newtonsoft.Json.JsonProperty("freePhysicalMemorySize", Required = Newtonsoft.Json.Required.Always)]
        public long FreePhysicalMemorySize { get; set; }

        [Newtonsoft.Json.JsonProperty("totalSwapSpaceSize", Required = Newtonsoft.Json.Required.Always)]
        public long TotalSwapSpaceSize { get; set; }

        [Newtonsoft.Json.JsonProperty("freeSwapSpaceSize", Required = Newtonsoft.Json.Required.Always)]
        public long FreeSwapSpaceSize { get; set; }

    }

}
