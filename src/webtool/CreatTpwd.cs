using Newtonsoft.Json;

namespace BRARITIA.webtool
{
	public class CreatTpwd
	{
		private bool isSuccess;

		private string message;

		private Resp resp;

		/// <summary>
		/// JsonProperty binds these to the response's camelCase keys, independent of the C#
		/// property names.
		/// </summary>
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
}
