/*
 * Maps a JSON reply with isSuccess, message and resp fields for Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
	public class CreatTpwd
	{
		private bool isSuccess;

		private string message;

		private Resp resp;

		[JsonProperty("isSuccess")]
		public bool IsSuccess
		{
			get
			{
				return isSuccess;
			}
			set
			{
				isSuccess = value;
			}
		}

		[JsonProperty("message")]
		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}

		[JsonProperty("resp")]
		public Resp Resp
		{
			get
			{
				return resp;
			}
			set
			{
				resp = value;
			}
		}
	}

    /// <summary>
    /// Holds the nested model string and the request_id of the reply.
    /// </summary>
    public class Resp
    {
        [JsonProperty("model")]
        public string Model { get; set; }
        [JsonProperty("request_id")]
        public string RequestId { get; set; }

    }
}
