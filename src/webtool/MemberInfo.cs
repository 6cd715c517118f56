/*
 * JSON data contract for one member or contact record, mapped by Newtonsoft through each
 * JsonProperty name, so renaming a C# member doesn't change its wire key. Alias, DisplayName,
 * HeadImgUrl, NickName and RemarkName are public fields that start as empty strings, MemberList as
 * an empty array and Uin as 0. The properties backed by private fields start as null or 0. A key
 * absent from the JSON keeps these defaults, while an explicit JSON null still overwrites them.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class MemberInfo
    {
        private long appAccountFlag;
        private long attrStatus;
        private long chatRoomId;
        private string city;
        private long contactFlag;
        private string encryChatRoomId;
        private long hideInputBarFlag;
        private string keyWord;
        private long memberCount;
        private long memberStatus;
        private long ownerUin;
        private string province;
        private string pyInitial;
        private string pyQuanPin;
        private string remarkPYInitial;
        private string remarkPYQuanPin;
        private long sex;
        private string signature;
        private long snsFlag;
        private long starFriend;
        /// <summary>
        /// Keeps the key Statues exactly as spelled; correcting the spelling here would stop it
        /// binding to the incoming field.
        /// </summary>
        private long statues;
        private long uniFriend;
        private string userName;
        private long verifyFlag;

        [JsonProperty("Alias")]
        public string Alias = string.Empty;

        [JsonProperty("AppAccountFlag")]
        public long AppAccountFlag
        {
            get => appAccountFlag;
            set => appAccountFlag = value;
        }

        [JsonProperty("AttrStatus")]
        public long AttrStatus
        {
            get => attrStatus;
            set => attrStatus = value;
        }

        [JsonProperty("ChatRoomId")]
        public long ChatRoomId
        {
            get => chatRoomId;
            set => chatRoomId = value;
        }

        [JsonProperty("City")]
        public string City
        {
            get => city;
            set => city = value;
        }

        [JsonProperty("ContactFlag")]
        public long ContactFlag
        {
            get => contactFlag;
            set => contactFlag = value;
        }

        [JsonProperty("DisplayName")]
        public string DisplayName = string.Empty;

        [JsonProperty("EncryChatRoomId")]
        public string EncryChatRoomId
        {
            get => encryChatRoomId;
            set => encryChatRoomId = value;
        }

        [JsonProperty("HeadImgUrl")]
        public string HeadImgUrl = string.Empty;

        [JsonProperty("HideInputBarFlag")]
        public long HideInputBarFlag
        {
            get => hideInputBarFlag;
            set => hideInputBarFlag = value;
        }

        [JsonProperty("KeyWord")]
        public string KeyWord
        {
            get => keyWord;
            set => keyWord = value;
        }

        [JsonProperty("MemberCount")]
        public long MemberCount
        {
            get => memberCount;
            set => memberCount = value;
        }

        /// <summary>
        /// Nested records of this same type, so one entry can carry a member list. The empty
        /// default lets callers loop without a null check unless the JSON sends an explicit null.
        /// </summary>
        [JsonProperty("MemberList")]
        public MemberInfo[] MemberList = new MemberInfo[0];

        [JsonProperty("MemberStatus")]
        public long MemberStatus
        {
            get => memberStatus;
            set => memberStatus = value;
        }

        [JsonProperty("NickName")]
        public string NickName = string.Empty;

        [JsonProperty("OwnerUin")]
        public long OwnerUin
        {
            get => ownerUin;
            set => ownerUin = value;
        }

        [JsonProperty("Province")]
        public string Province
        {
            get => province;
            set => province = value;
        }

        [JsonProperty("PYInitial")]
        public string PYInitial
        {
            get => pyInitial;
            set => pyInitial = value;
        }

        [JsonProperty("PYQuanPin")]
        public string PYQuanPin
        {
            get => pyQuanPin;
            set => pyQuanPin = value;
        }

        [JsonProperty("RemarkName")]
        public string RemarkName = string.Empty;

        [JsonProperty("RemarkPYInitial")]
        public string RemarkPYInitial
        {
            get => remarkPYInitial;
            set => remarkPYInitial = value;
        }

        [JsonProperty("RemarkPYQuanPin")]
        public string RemarkPYQuanPin
        {
            get => remarkPYQuanPin;
            set => remarkPYQuanPin = value;
        }

        [JsonProperty("Sex")]
        public long Sex
        {
            get => sex;
            set => sex = value;
        }

        [JsonProperty("Signature")]
        public string Signature
        {
            get => signature;
            set => signature = value;
        }

        [JsonProperty("SnsFlag")]
        public long SnsFlag
        {
            get => snsFlag;
            set => snsFlag = value;
        }

        [JsonProperty("StarFriend")]
        public long StarFriend
        {
            get => starFriend;
            set => starFriend = value;
        }

        [JsonProperty("Statues")]
        public long Statues
        {
            get => statues;
            set => statues = value;
        }

        /// <summary>
        /// Public field defaulting to 0, so 0 is also what a record without Uin reports.
        /// </summary>
        [JsonProperty("Uin")]
        public long Uin = 0L;

        [JsonProperty("UniFriend")]
        public long UniFriend
        {
            get => uniFriend;
            set => uniFriend = value;
        }

        [JsonProperty("UserName")]
        public string UserName
        {
            get => userName;
            set => userName = value;
        }

        [JsonProperty("VerifyFlag")]
        public long VerifyFlag
        {
            get => verifyFlag;
            set => verifyFlag = value;
        }
    }
}
