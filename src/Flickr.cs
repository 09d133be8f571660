/*
 * Maps a JSON object to four string properties; with opt-in serialization, only members marked
 * JsonProperty are read or written.
 */
using Newtonsoft.Json;

namespace WindowsFormsApplication1
{
    [JsonObject(MemberSerialization.OptIn)]
    class Flickr
    {
        [JsonProperty]
        public string farm { get; set; }
        [JsonProperty]
        public string server { get; set; }
        [JsonProperty]
        public string id { get; set; }
        [JsonProperty]
        public string secret { get; set; }
    }
}
