/*
 * Maps one JSON record of user details, whose keys are capitalized, onto typed members for
 * Json.NET. Numeric codes such as Sex, Scene and VerifyFlag stay as raw longs, with no meaning
 * assigned here.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class RecommendInfo
    {
        [JsonProperty("AttrStatus")]
        public long AttrStatus { get; set; }

        [JsonProperty("City")]
        public string City { get; set; }

        [JsonProperty("Content")]
        public string Content { get; set; }

        [JsonProperty("OpCode")]
        public long OpCode { get; set; }

        [JsonProperty("Province")]
        public string Province { get; set; }

        [JsonProperty("QQNum")]
        public long QQNum { get; set; }

        [JsonProperty("Scene")]
        public long Scene { get; set; }

        [JsonProperty("Sex")]
        public long Sex { get; set; }

        [JsonProperty("Signature")]
        public string Signature { get; set; }

        [JsonProperty("Ticket")]
        public string Ticket { get; set; }

        [JsonProperty("UserName")]
        public string UserName { get; set; }

        [JsonProperty("VerifyFlag")]
        public long VerifyFlag { get; set; }

        /// <summary>
        /// Alias and NickName are fields preset to an empty string, so unlike the other string
        /// members they are not null when their key is missing.
        /// </summary>
        [JsonProperty("Alias")]
        public string Alias = string.Empty;
        [JsonProperty("NickName")]
        public string NickName = string.Empty;
    }
}
