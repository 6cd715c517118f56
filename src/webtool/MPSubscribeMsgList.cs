/*
 * Holds, for Newtonsoft.Json, a subscribe message list: account fields plus an array of
 * MPArticleList entries, each carrying a cover, digest, title and url. JsonProperty fixes every
 * JSON key.
 */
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

		/// <summary>
		/// Starts empty for the same reason, while UserName and the other properties keep their
		/// defaults when absent.
		/// </summary>
		[JsonProperty("NickName")]
		public string NickName = string.Empty;

		[JsonProperty("Time")]
		public long Time { get; set; }

		[JsonProperty("UserName")]
		public string UserName { get; set; }
    }

    /// <summary>
    /// Plain get/set over private fields with no checks or conversions, so a null from JSON passes
    /// straight through.
    /// </summary>
    public class MPArticleList
    {
        private string cover;

        private string digest;

        private string title;

        private string url;

        [JsonProperty("Cover")]
        public string Cover
        {
            get
            {
                return this.cover;
            }
            set
            {
                this.cover = value;
            }
        }

        [JsonProperty("Digest")]
        public string Digest
        {
            get
            {
                return this.digest;
            }
            set
            {
                this.digest = value;
            }
        }

        [JsonProperty("Title")]
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        [JsonProperty("Url")]
        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }
    }
}
