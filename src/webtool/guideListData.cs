using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// Same keys as Ali2.Campaigns, but Data and Info here are not Ali2's nested types.
    /// </summary>
    public class guideListData
    {
        [JsonProperty("data")]
        public Data Data { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }

        [JsonProperty("invalidKey")]
        public object InvalidKey { get; set; }

        [JsonProperty("ok")]
        public bool Ok { get; set; }
    }
}
