/*
 * Maps a JSON status object with opt-in serialization: only the twelve JsonProperty members are
 * bound, each under its own name as the JSON key. Eleven are strings, favorited is a bool, and
 * user is a nested User object. Keys missing from the JSON leave a property null, or false for
 * favorited.
 */
using Newtonsoft.Json;

namespace WindowsFormsApplication1
{
    [JsonObject(MemberSerialization.OptIn)]
    class Status
    {

        [JsonProperty]
        public string created_at { get; set; }
        [JsonProperty]
        public string from_user { get; set; }
        [JsonProperty]
        public string to_user_id { get; set; }
        [JsonProperty]
        public string source { get; set; }
        [JsonProperty]
        public string text { get; set; }
        [JsonProperty]
        public string profile_image_url { get; set; }
        [JsonProperty]
        public string id { get; set; }
        [JsonProperty]
        public string to_user { get; set; }
        [JsonProperty]
        public string in_reply_to_status_id { get; set; }
        [JsonProperty]
        public bool favorited { get; set; }
        [JsonProperty]
        public string in_reply_to_screen_name { get; set; }
        [JsonProperty]
        public User user { get; set; }
    }

}
