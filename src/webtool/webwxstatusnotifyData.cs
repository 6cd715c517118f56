/*
 * Reply holding a BaseResponse object and a message ID, with MsgID kept as text rather than a
 * number.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class webwxstatusnotifyData
    {
        private BaseResponse baseResponse;
        private string msgID;

        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse
        {
            get => baseResponse;
            set => baseResponse = value;
        }

        [JsonProperty("MsgID")]
        public string MsgID
        {
            get => msgID;
            set => msgID = value;
        }
    }
}
