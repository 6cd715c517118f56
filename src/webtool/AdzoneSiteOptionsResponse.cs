/*
 * Describes one JSON reply as plain Newtonsoft.Json data classes so it can be deserialized into
 * typed objects; none of the members holds logic. NewSelfAdzone2 is the outermost type: it carries
 * the ok flag, an Info block and a Data block. Data fans out into arrays of Channelslist,
 * OtherAdzone, OtherList, WebAdzone and WebList entries, with the adzone entries nesting Sub or
 * Sub2 arrays and the list entries nesting a PropsMap or PropsMap2. Every member has a
 * JsonProperty attribute giving its JSON key, so C# names can change without touching the wire
 * format. The classes share no state and need no call order; the serializer creates and fills
 * them.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// Every reply type is nested here, so outside code names them as AdzoneSiteOptionsResponse.Data, AdzoneSiteOptionsResponse.Info and so
    /// on. This lets the short names repeat elsewhere in the namespace without a clash.
    /// </summary>
    public class AdzoneSiteOptionsResponse
    {
        /// <summary>
        /// No other nested type refers to NewSelfAdzone2, so it is the type to hand to the
        /// deserializer for a whole reply. A body of only {"ok":true} yields Ok true with Data and
        /// Info left null, so both need a null check before walking into them.
        /// </summary>
        public class NewSelfAdzone2
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Typed object, so Newtonsoft stores whatever token arrives: a boxed primitive for a
            /// scalar, a JObject or JArray for structured content, or null. Readers must test the
            /// runtime type before using it.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            /// <summary>
            /// This top-level Ok and Info.Ok are filled from separate keys at different depths, so
            /// one being true says nothing about the other. A missing key leaves false.
            /// </summary>
            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// The array members here are public fields with empty-array initializers. When a key is
        /// absent, a loop over that member sees zero elements rather than null. An explicit JSON
        /// null for the key still overwrites the initializer with null under default serializer
        /// settings.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// AppAdzones and SoftAdzones are object properties with no initializer, unlike the
            /// array fields around them. They stay null when their key is missing and hold a JToken
            /// or boxed value when present.
            /// </summary>
            [JsonProperty("appAdzones")]
            public object AppAdzones { get; set; }

            [JsonProperty("appList")]
            public object[] AppList = new object[] { };

            [JsonProperty("channelslist")]
            public Channelslist[] Channelslist = new Channelslist[] { };

            [JsonProperty("otherAdzones")]
            public OtherAdzone[] OtherAdzones = new OtherAdzone[] { };

            [JsonProperty("otherList")]
            public OtherList[] OtherList = new OtherList[] { };

            [JsonProperty("softAdzones")]
            public object SoftAdzones { get; set; }

            [JsonProperty("softList")]
            public object[] SoftList = new object[] { };

            [JsonProperty("webAdzones")]
            public WebAdzone[] WebAdzones = new WebAdzone[] { };

            [JsonProperty("webList")]
            public WebList[] WebList = new WebList[] { };
        }

        /// <summary>
        /// Each channel entry carries its own copy of the paging members (startRow, endRow,
        /// perPageSize, toPage, totalItem and the rest), so every array element repeats them. Its
        /// long members stay 0 when their key is missing, but a JSON null for any of them makes
        /// deserialization throw.
        /// </summary>
        public class Channelslist
        {
            [JsonProperty("channelId")]
            public long ChannelId { get; set; }

            [JsonProperty("channelidList")]
            public object ChannelidList { get; set; }

            [JsonProperty("channelName")]
            public string ChannelName { get; set; }

            [JsonProperty("channelType")]
            public long ChannelType { get; set; }

            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("memberId")]
            public object MemberId { get; set; }

            [JsonProperty("mixClick30day")]
            public long MixClick30day { get; set; }

            /// <summary>
            /// MixClick30day and MixPv30day are long, but MixCtr30day is object. It accepts any
            /// JSON value, including null or a fraction, with no conversion, so readers must check
            /// what it holds.
            /// </summary>
            [JsonProperty("mixCtr30day")]
            public object MixCtr30day { get; set; }

            [JsonProperty("mixPv30day")]
            public long MixPv30day { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("rec30day")]
            public object Rec30day { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            /// <summary>
            /// Status is a long here but a string in OtherList and WebList, so code comparing
            /// statuses across these types has to convert one side.
            /// </summary>
            [JsonProperty("status")]
            public long Status { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }

            [JsonProperty("updateTime")]
            public object UpdateTime { get; set; }
        }

        /// <summary>
        /// Message is object, so it may hold a string, a structured token or null. Ok defaults to
        /// false when its key is absent.
        /// </summary>
        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// Id here is a string while the nested Sub entries use long ids. Matching a parent against
        /// its children needs an explicit conversion.
        /// </summary>
        public class OtherAdzone
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            /// <summary>
            /// Field initialized to an empty array, following the same missing-key rule as the
            /// arrays in Data.
            /// </summary>
            [JsonProperty("sub")]
            public Sub[] Sub = new Sub[] { };
        }

        /// <summary>
        /// OtherList and WebList share almost every key but differ in types: description and
        /// recordno are object here and string in WebList, and propsMap maps to PropsMap here and
        /// PropsMap2 there. Merging the two classes would change how those keys deserialize.
        /// </summary>
        public class OtherList
        {
            [JsonProperty("alexarank")]
            public object Alexarank { get; set; }

            [JsonProperty("appPlatform")]
            public object AppPlatform { get; set; }

            [JsonProperty("auditnum")]
            public long Auditnum { get; set; }

            [JsonProperty("autoGeneratedSite")]
            public bool AutoGeneratedSite { get; set; }

            [JsonProperty("channelCount")]
            public long ChannelCount { get; set; }

            [JsonProperty("clickperday")]
            public object Clickperday { get; set; }

            [JsonProperty("comments")]
            public object Comments { get; set; }

            [JsonProperty("commentsString")]
            public object CommentsString { get; set; }

            [JsonProperty("createtime")]
            public string Createtime { get; set; }

            [JsonProperty("createtimefrom")]
            public object Createtimefrom { get; set; }

            [JsonProperty("createtimeto")]
            public object Createtimeto { get; set; }

            [JsonProperty("description")]
            public object Description { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("flag")]
            public object Flag { get; set; }

            [JsonProperty("fromwhere")]
            public object Fromwhere { get; set; }

            [JsonProperty("gcid")]
            public long Gcid { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("memberid")]
            public long Memberid { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("needRemind")]
            public bool NeedRemind { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("properties")]
            public object Properties { get; set; }

            /// <summary>
            /// Stays null when the propsMap key is missing. When the key is present, the PropsMap
            /// array fields start empty, so only the nested keys decide their content.
            /// </summary>
            [JsonProperty("propsMap")]
            public PropsMap PropsMap { get; set; }

            [JsonProperty("pvperday")]
            public object Pvperday { get; set; }

            [JsonProperty("reason")]
            public object Reason { get; set; }

            [JsonProperty("recordno")]
            public object Recordno { get; set; }

            [JsonProperty("refusereason")]
            public object Refusereason { get; set; }

            [JsonProperty("siteid")]
            public long Siteid { get; set; }

            [JsonProperty("sitestat")]
            public long Sitestat { get; set; }

            [JsonProperty("siteType")]
            public long SiteType { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("timefrom")]
            public object Timefrom { get; set; }

            [JsonProperty("timeto")]
            public object Timeto { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalclick")]
            public object Totalclick { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }

            [JsonProperty("totalpv")]
            public object Totalpv { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("typename")]
            public string Typename { get; set; }

            [JsonProperty("unactivecount")]
            public object Unactivecount { get; set; }

            /// <summary>
            /// Updatetime and its DateStr and TimeStr companions are kept as strings, so no date
            /// parsing happens here. Sorting or comparing by time needs explicit parsing by the
            /// caller.
            /// </summary>
            [JsonProperty("updatetime")]
            public string Updatetime { get; set; }

            [JsonProperty("updatetimeDateStr")]
            public string UpdatetimeDateStr { get; set; }

            [JsonProperty("updatetimeTimeStr")]
            public string UpdatetimeTimeStr { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }

            [JsonProperty("wirelessadzoneCount")]
            public long WirelessadzoneCount { get; set; }
        }

        /// <summary>
        /// Account1 and Account2 default to empty string arrays, so a propsMap object lacking
        /// either key yields an empty array for it rather than null.
        /// </summary>
        public class PropsMap
        {
            [JsonProperty("account1")]
            public string[] Account1 = new string[] { };

            [JsonProperty("account2")]
            public string[] Account2 = new string[] { };
        }

        /// <summary>
        /// Id is a field whose initializer 0 equals the default for long. A missing "id" therefore
        /// leaves 0 and cannot be told apart from a real id of 0. Sub2 maps the same two keys with
        /// the same types, only as properties, so either class reads the same JSON.
        /// </summary>
        public class Sub
        {
            [JsonProperty("id")]
            public long Id = 0;

            [JsonProperty("name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Mirrors OtherAdzone except that its Sub array is typed Sub2[]. The Id string versus long
        /// sub-id mismatch applies here as well.
        /// </summary>
        public class WebAdzone
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("sub")]
            public Sub2[] Sub = new Sub2[] { };
        }

        public class Sub2
        {
            [JsonProperty("id")]
            public long Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Same key set as OtherList, except that description and recordno are strings and propsMap
        /// uses PropsMap2. Its long members carry the same rule: 0 on a missing key, an exception
        /// on a JSON null.
        /// </summary>
        public class WebList
        {
            [JsonProperty("alexarank")]
            public object Alexarank { get; set; }

            [JsonProperty("appPlatform")]
            public object AppPlatform { get; set; }

            [JsonProperty("auditnum")]
            public long Auditnum { get; set; }

            [JsonProperty("autoGeneratedSite")]
            public bool AutoGeneratedSite { get; set; }

            [JsonProperty("channelCount")]
            public long ChannelCount { get; set; }

            [JsonProperty("clickperday")]
            public object Clickperday { get; set; }

            [JsonProperty("comments")]
            public object Comments { get; set; }

            [JsonProperty("commentsString")]
            public object CommentsString { get; set; }

            [JsonProperty("createtime")]
            public string Createtime { get; set; }

            [JsonProperty("createtimefrom")]
            public object Createtimefrom { get; set; }

            [JsonProperty("createtimeto")]
            public object Createtimeto { get; set; }

            [JsonProperty("description")]
            public string Description { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("flag")]
            public object Flag { get; set; }

            [JsonProperty("fromwhere")]
            public object Fromwhere { get; set; }

            [JsonProperty("gcid")]
            public long Gcid { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("memberid")]
            public long Memberid { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("needRemind")]
            public bool NeedRemind { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("properties")]
            public object Properties { get; set; }

            /// <summary>
            /// Typed PropsMap2, which holds only recordno. Any account1 or account2 keys inside
            /// this propsMap object are skipped, because default settings ignore JSON keys with no
            /// matching member.
            /// </summary>
            [JsonProperty("propsMap")]
            public PropsMap2 PropsMap { get; set; }

            [JsonProperty("pvperday")]
            public object Pvperday { get; set; }

            [JsonProperty("reason")]
            public object Reason { get; set; }

            /// <summary>
            /// This Recordno comes from the entry's own recordno key, separate from
            /// PropsMap.Recordno nested inside propsMap. The two are filled independently and
            /// nothing keeps them equal.
            /// </summary>
            [JsonProperty("recordno")]
            public string Recordno { get; set; }

            [JsonProperty("refusereason")]
            public object Refusereason { get; set; }

            [JsonProperty("siteid")]
            public long Siteid { get; set; }

            [JsonProperty("sitestat")]
            public long Sitestat { get; set; }

            [JsonProperty("siteType")]
            public long SiteType { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            /// <summary>
            /// A string here, unlike the long Status in Channelslist, so the same key name carries
            /// a different C# type depending on which array an entry came from.
            /// </summary>
            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("timefrom")]
            public object Timefrom { get; set; }

            [JsonProperty("timeto")]
            public object Timeto { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalclick")]
            public object Totalclick { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }

            [JsonProperty("totalpv")]
            public object Totalpv { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("typename")]
            public string Typename { get; set; }

            [JsonProperty("unactivecount")]
            public object Unactivecount { get; set; }

            [JsonProperty("updatetime")]
            public string Updatetime { get; set; }

            [JsonProperty("updatetimeDateStr")]
            public string UpdatetimeDateStr { get; set; }

            [JsonProperty("updatetimeTimeStr")]
            public string UpdatetimeTimeStr { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }

            [JsonProperty("wirelessadzoneCount")]
            public long WirelessadzoneCount { get; set; }
        }

        /// <summary>
        /// Has a single string member, so a propsMap that is absent or lacks recordno leaves
        /// Recordno null. Unlike PropsMap, it declares no array members, so nothing here defaults
        /// to an empty collection.
        /// </summary>
        public class PropsMap2
        {
            [JsonProperty("recordno")]
            public string Recordno { get; set; }
        }
    }
}
