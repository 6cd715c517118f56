/*
 * JSON data contract for an account profile, mapped by Newtonsoft through each JsonProperty name.
 * BindEmail, BindMobile, NickName and UserName are typed objects rather than strings, so those
 * keys expect JSON objects, with BindEmail reading a Buff member. This differs from MemberInfo,
 * where NickName and UserName are plain strings. Only Alias and HeadImgUrl start as empty strings;
 * every other member defaults to null or 0 when its key is absent.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class Profile
    {
        private BindEmail bindEmail;
        private BindMobile bindMobile;
        private long bindUin;
        private long bitFlag;
        private long headImgUpdateFlag;
        private NickName nickName;
        private long personalCard;
        private long sex;
        private string signature;
        private long status;
        private UserName userName;

        [JsonProperty("Alias")]
        public string Alias = string.Empty;

        [JsonProperty("BindEmail")]
        public BindEmail BindEmail
        {
            get => bindEmail;
            set => bindEmail = value;
        }

        [JsonProperty("BindMobile")]
        public BindMobile BindMobile
        {
            get => bindMobile;
            set => bindMobile = value;
        }

        [JsonProperty("BindUin")]
        public long BindUin
        {
            get => bindUin;
            set => bindUin = value;
        }

        [JsonProperty("BitFlag")]
        public long BitFlag
        {
            get => bitFlag;
            set => bitFlag = value;
        }

        [JsonProperty("HeadImgUpdateFlag")]
        public long HeadImgUpdateFlag
        {
            get => headImgUpdateFlag;
            set => headImgUpdateFlag = value;
        }

        [JsonProperty("HeadImgUrl")]
        public string HeadImgUrl = string.Empty;

        [JsonProperty("NickName")]
        public NickName NickName
        {
            get => nickName;
            set => nickName = value;
        }

        [JsonProperty("PersonalCard")]
        public long PersonalCard
        {
            get => personalCard;
            set => personalCard = value;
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

        [JsonProperty("Status")]
        public long Status
        {
            get => status;
            set => status = value;
        }

        [JsonProperty("UserName")]
        public UserName UserName
        {
            get => userName;
            set => userName = value;
        }
    }
}
