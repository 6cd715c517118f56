/*
 * Holds the single string carried under the JSON key Buff.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class BindEmail
    {
        private string buff;

        [JsonProperty("Buff")]
        public string Buff
        {
            get => buff;
            set => buff = value;
        }
    }
}
