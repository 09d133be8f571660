/*
 * Maps four string properties from a JSON object; the opt-in mode binds only members marked
 * JsonProperty, each under its own name.
 */
using Newtonsoft.Json;

namespace WindowsFormsApplication1
{
    [JsonObject(MemberSerialization.OptIn)]
    class User
    {
        [JsonProperty]
        public string metadata { get; set; }
        [JsonProperty]
        public string from_user_id { get; set; }
        [JsonProperty]
        public string geo { get; set; }
        [JsonProperty]
        public string iso_language_code { get; set; }
    }

}
