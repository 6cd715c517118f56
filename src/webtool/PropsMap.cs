/*
 * Maps the account1 and account2 JSON keys to string arrays that start out empty.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class PropsMap
    {
        [JsonProperty("account1")]
        public string[] Account1 = new string[] { };

        [JsonProperty("account2")]
        public string[] Account2 = new string[] { };
    }
}
