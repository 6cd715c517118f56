/*
 * Carries a Ret code and ErrMsg text bound by Newtonsoft.Json; Ret is a public field that stays 0
 * when the key is absent.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
   public class BaseResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("ErrMsg")]
        public string ErrMsg
        {
            get => errMsg;
            set => errMsg = value;
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Ret")]
        public long Ret = 0;

        private string errMsg;
    }
}
