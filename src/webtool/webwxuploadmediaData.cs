/*
 * The webwxuploadmedia reply as Upload reads it. Carry sends the picture message only when
 * BaseResponse.Ret is 0, and then uses only MediaId.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class webwxuploadmediaData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("CDNThumbImgHeight")]
        public long CDNThumbImgHeight { get; set; }

        [JsonProperty("CDNThumbImgWidth")]
        public long CDNThumbImgWidth { get; set; }

        [JsonProperty("MediaId")]
        public string MediaId { get; set; }

        [JsonProperty("StartPos")]
        public long StartPos { get; set; }
    }
}
