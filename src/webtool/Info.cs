/*
 * Holds the ok flag and the message of a JSON reply. Message is typed object, so it takes whatever
 * JSON value the reply puts there, text or a nested object alike.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class Info
    {
        private object message;

        private bool ok;

        [JsonProperty("message")]
        public object Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        [JsonProperty("ok")]
        public bool Ok
        {
            get
            {
                return this.ok;
            }
            set
            {
                this.ok = value;
            }
        }
    }
}
