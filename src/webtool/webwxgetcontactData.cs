/*
 * Newtonsoft.Json mapping types. webwxgetcontactData gathers a BaseResponse, a MemberInfo array, a
 * member count and Seq, while webwxoplogData carries only a BaseResponse.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class webwxgetcontactData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("MemberCount")]
        public long MemberCount { get; set; }

        /// <summary>
        /// Starts empty, so a missing key gives zero members rather than null.
        /// </summary>
        [JsonProperty("MemberList")]
        public MemberInfo[] MemberList = new MemberInfo[0];

        [JsonProperty("Seq")]
        public long Seq { get; set; }
    }


    public class webwxoplogData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }
    }
}
