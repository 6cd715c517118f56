/*
 * Maps a JSON reply into nested classes with Newtonsoft.Json. GetUnionPubContextInfo is the root
 * object. It carries a Data record of member fields and an Info status block, and each
 * JsonProperty attribute binds a property to its exact lowercase key.
 */
using System.Windows.Forms;
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// Only a container: the reply types are nested, so callers name them as
    /// MemberContextResponse.GetUnionPubContextInfo, MemberContextResponse.Data and MemberContextResponse.Info.
    /// </summary>
    public class MemberContextResponse
    {
        // 阿里访问1688
        public class Data
        {
            [JsonProperty("avatar")]
            public string Avatar { get; set; }

            [JsonProperty("env")]
            public string Env { get; set; }

            /// <summary>
            /// Typed as string rather than bool, so callers compare the stored text instead of
            /// testing a flag.
            /// </summary>
            [JsonProperty("hasPubPermission")]
            public string HasPubPermission { get; set; }

            [JsonProperty("imgUrlPrefix")]
            public string ImgUrlPrefix { get; set; }

            [JsonProperty("ip")]
            public string Ip { get; set; }

            /// <summary>
            /// Nullable longs leave a missing or null key as null instead of 0, so callers can tell
            /// "absent" from zero.
            /// </summary>
            [JsonProperty("loanLimit")]
            public long? LoanLimit { get; set; }

            [JsonProperty("memberid")]
            public long? Memberid { get; set; }

            [JsonProperty("mmNick")]
            public string MmNick { get; set; }

            [JsonProperty("newVersion")]
            public long? NewVersion { get; set; }

            [JsonProperty("tkMemberRank")]
            public long? TkMemberRank { get; set; }
        }

        public class GetUnionPubContextInfo
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Typed as object, so any JSON token is accepted here without a fixed shape; callers
            /// must check the runtime type before use.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            /// <summary>
            /// A non-nullable bool becomes false when the key is missing. This top-level flag is
            /// separate from Info.Ok, and the two are not reconciled here.
            /// </summary>
            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }
    }
}
