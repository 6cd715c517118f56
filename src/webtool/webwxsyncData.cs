/*
 * Deserialisation targets for a sync reply. webwxsyncData is the root and holds counters, arrays
 * of added messages and deleted and modified contacts, a profile, SKey and SyncKey. ModContactList
 * describes one modified entry, with a nested MemberInfo array. Collection members are public
 * fields initialised to empty arrays, so a reply that omits a key still leaves an empty, iterable
 * array rather than null. An explicit JSON null would still overwrite the default.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class webwxsyncData
    {
        /// <summary>
        /// Each count is stored independently of its array, and nothing here checks that
        /// AddMsgCount equals AddMsgList.Length.
        /// </summary>
        [JsonProperty("AddMsgCount")]
        public long AddMsgCount { get; set; }

        /// <summary>
        /// JsonProperty binds public fields as well as properties, so this initialised field is
        /// filled the same way as the properties around it.
        /// </summary>
        [JsonProperty("AddMsgList")]
        public AddMsgList[] AddMsgList = new AddMsgList[] { };

        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("ContinueFlag")]
        public long ContinueFlag { get; set; }

        [JsonProperty("DelContactCount")]
        public long DelContactCount { get; set; }

        [JsonProperty("DelContactList")]
        public DelContactInfo[] DelContactList = new DelContactInfo[] { };

        [JsonProperty("ModChatRoomMemberCount")]
        public long ModChatRoomMemberCount { get; set; }

        /// <summary>
        /// Elements are typed as object, so each entry stays an untyped JSON token for the caller
        /// to inspect.
        /// </summary>
        [JsonProperty("ModChatRoomMemberList")]
        public object[] ModChatRoomMemberList = new object[] { };

        [JsonProperty("ModContactCount")]
        public long ModContactCount { get; set; }

        [JsonProperty("ModContactList")]
        public ModContactList[] ModContactList = new ModContactList[] { };

        [JsonProperty("Profile")]
        public Profile Profile { get; set; }

        [JsonProperty("SKey")]
        public string SKey { get; set; }

        [JsonProperty("SyncKey")]
        public SyncKey SyncKey { get; set; }
    }

    public class ModContactList
    {
        /// <summary>
        /// Keys are matched by the attribute strings, so a property can be renamed without effect,
        /// but editing an attribute string changes which JSON key is read.
        /// </summary>
        [JsonProperty("AttrStatus")]
        public long AttrStatus { get; set; }

        [JsonProperty("ChatRoomOwner")]
        public string ChatRoomOwner { get; set; }

        [JsonProperty("City")]
        public string City { get; set; }

        [JsonProperty("ContactFlag")]
        public long ContactFlag { get; set; }

        [JsonProperty("ContactType")]
        public long ContactType { get; set; }

        [JsonProperty("HeadImgUpdateFlag")]
        public long HeadImgUpdateFlag { get; set; }

        [JsonProperty("HideInputBarFlag")]
        public long HideInputBarFlag { get; set; }

        [JsonProperty("KeyWord")]
        public string KeyWord { get; set; }

        [JsonProperty("MemberCount")]
        public long MemberCount { get; set; }

        [JsonProperty("Province")]
        public string Province { get; set; }

        [JsonProperty("Sex")]
        public long Sex { get; set; }

        [JsonProperty("Signature")]
        public string Signature { get; set; }

        [JsonProperty("SnsFlag")]
        public long SnsFlag { get; set; }

        [JsonProperty("Statues")]
        public long Statues { get; set; }

        [JsonProperty("UserName")]
        public string UserName { get; set; }

        [JsonProperty("VerifyFlag")]
        public long VerifyFlag { get; set; }

        /// <summary>
        /// These string fields default to string.Empty, while the string auto-properties above
        /// default to null when their keys are absent. Null checks are therefore needed for those
        /// properties but not for these fields.
        /// </summary>
        [JsonProperty("Alias")]
        public string Alias = string.Empty;

        [JsonProperty("DisplayName")]
        public string DisplayName = string.Empty;

        [JsonProperty("HeadImgUrl")]
        public string HeadImgUrl = string.Empty;

        /// <summary>
        /// An empty-array default means a contact without members iterates zero times instead of
        /// throwing.
        /// </summary>
        [JsonProperty("MemberList")]
        public MemberInfo[] MemberList = new MemberInfo[] { };

        [JsonProperty("NickName")]
        public string NickName = string.Empty;

        [JsonProperty("RemarkName")]
        public string RemarkName = string.Empty;
    }
}
