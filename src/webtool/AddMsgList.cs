/*
 * Holds one message as the JSON serializer fills it: each property takes the reply key named in
 * its JsonProperty attribute. MsgType is read as a whole number and RecommendInfo as a nested
 * object.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// One new message of a webwxsync reply.
    /// </summary>
    public class AddMsgList
    {
        [JsonProperty("MsgId")]
        public string MsgId { get; set; }

        [JsonProperty("FromUserName")]
        public string FromUserName { get; set; }

        [JsonProperty("ToUserName")]
        public string ToUserName { get; set; }

        [JsonProperty("MsgType")]
        public long MsgType { get; set; }

        [JsonProperty("Content")]
        public string Content { get; set; }

        [JsonProperty("RecommendInfo")]
        public RecommendInfo RecommendInfo { get; set; }

        [JsonProperty("Ticket")]
        public string Ticket { get; set; }
    }
}
