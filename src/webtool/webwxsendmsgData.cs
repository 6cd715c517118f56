/*
 * Maps a reply's BaseResponse object and its LocalID and MsgID strings from JSON, each left null
 * when its key is absent.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class webwxsendmsgData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("LocalID")]
        public string LocalID { get; set; }

        [JsonProperty("MsgID")]
        public string MsgID { get; set; }
    }
}
