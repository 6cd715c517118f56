/*
 * Maps the JSON body of an init reply onto one object through Newtonsoft.Json. It holds a base
 * response, the current user, a sync key, a session key, contact and subscription lists with their
 * counts, and several numeric settings.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class webwxinitData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("ChatSet")]
        public string ChatSet { get; set; }

        [JsonProperty("ClickReportInterval")]
        public long ClickReportInterval { get; set; }

        [JsonProperty("ClientVersion")]
        public long ClientVersion { get; set; }

        /// <summary>
        /// ContactList and MPSubscribeMsgList are public fields initialised to empty arrays. A
        /// reply that lacks those keys leaves them empty rather than null, but an explicit JSON
        /// null still sets them to null.
        /// </summary>
        [JsonProperty("ContactList")]
        public ContactInfo[] ContactList = new ContactInfo[0];

        /// <summary>
        /// Count is read from its own key and is not derived from ContactList.Length, so the two
        /// can differ.
        /// </summary>
        [JsonProperty("Count")]
        public long Count { get; set; }

        [JsonProperty("GrayScale")]
        public long GrayScale { get; set; }

        [JsonProperty("InviteStartCount")]
        public long InviteStartCount { get; set; }

        [JsonProperty("MPSubscribeMsgCount")]
        public long MPSubscribeMsgCount { get; set; }

        [JsonProperty("MPSubscribeMsgList")]
        public MPSubscribeMsgList[] MPSubscribeMsgList = new MPSubscribeMsgList[0];

        [JsonProperty("SKey")]
        public string SKey { get; set; }

        /// <summary>
        /// SyncKey, User and BaseResponse stay null when the reply lacks their keys.
        /// </summary>
        [JsonProperty("SyncKey")]
        public SyncKey SyncKey { get; set; }

        [JsonProperty("SystemTime")]
        public long SystemTime { get; set; }

        [JsonProperty("User")]
        public User User { get; set; }
    }
}
