namespace BRARITIA.webtool
{
	using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

	public class MPSubscribeMsgList
	{
		[JsonProperty("MPArticleCount")]
		public long MPArticleCount { get; set; }

		[JsonProperty("MPArticleList")]
		public MPArticleList[] MPArticleList = new MPArticleList[0];

		[JsonProperty("NickName")]
		public string NickName = string.Empty;

		[JsonProperty("Time")]
		public long Time { get; set; }

		[JsonProperty("UserName")]
		public string UserName { get; set; }
    }
}
