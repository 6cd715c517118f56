/*
 * Describes the JSON reply that lists joined campaigns as Newtonsoft.Json classes. JoinedCampaigns
 * is the top object: it holds an Info status block and a Data block, whose arrays carry campaign
 * rows (Pagelist) and status entries (StatusList), plus one Paginator. Each property binds to a
 * JSON key through its JsonProperty attribute, so the C# names can change freely, but the
 * attribute strings must match the reply's keys exactly. Keys absent from the reply leave
 * properties at their defaults: zero, false or null.
 */
using System;

using Newtonsoft.Json;



namespace BRARITIA.webtool
{
    /// <summary>
    /// JoinedCampaignsResponse only groups the nested reply types, and JoinedCampaigns is the root to deserialize
    /// into.
    /// </summary>
    public class JoinedCampaignsResponse
    {
        /// <summary>
        /// Holds the payload. Either array stays null when its key is missing, so callers iterating
        /// Pagelist or StatusList must check for null first.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Deserializes from a JSON array of row objects; an empty JSON array gives a
            /// zero-length array rather than null.
            /// </summary>
            [JsonProperty("pagelist")]
            public BRARITIA.webtool.JoinedCampaignsResponse.Pagelist[] Pagelist { get; set; }

            [JsonProperty("paginator")]
            public BRARITIA.webtool.JoinedCampaignsResponse.Paginator Paginator { get; set; }

            [JsonProperty("statusList")]
            public BRARITIA.webtool.JoinedCampaignsResponse.StatusList[] StatusList { get; set; }
        }

        /// <summary>
        /// A status block nested inside the reply, separate from the top-level Ok on
        /// JoinedCampaigns. The two flags are bound independently, and neither is derived from the
        /// other.
        /// </summary>
        public class Info
        {
            /// <summary>
            /// Typed as object because the JSON value may be a string, null or a structure. A
            /// non-null value is stored as whatever Newtonsoft reads, leaving its interpretation to
            /// the caller.
            /// </summary>
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        public class JoinedCampaigns
        {
            [JsonProperty("data")]
            public BRARITIA.webtool.JoinedCampaignsResponse.Data Data { get; set; }

            [JsonProperty("info")]
            public BRARITIA.webtool.JoinedCampaignsResponse.Info Info { get; set; }

            /// <summary>
            /// Typed as object so any JSON shape, including null, binds without error.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// One campaign row. Because long is not nullable, a JSON null sent for any long property
        /// here makes deserialization throw; the object-typed properties absorb nulls instead.
        /// </summary>
        public class Pagelist
        {
            [JsonProperty("campaignId")]
            public long CampaignId { get; set; }

            [JsonProperty("campaignName")]
            public string CampaignName { get; set; }

            [JsonProperty("campaignStatus")]
            public long CampaignStatus { get; set; }

            [JsonProperty("campaignType")]
            public long CampaignType { get; set; }

            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            /// <summary>
            /// In this class firstPage and lastPage are bool, while Paginator maps the same key
            /// names to long, so copying a value between the two needs a conversion.
            /// </summary>
            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("highUserCpaCommissionDTO")]
            public object HighUserCpaCommissionDTO { get; set; }

            [JsonProperty("id")]
            public long Id { get; set; }

            /// <summary>
            /// The attribute string keeps the invalideCampaign spelling; changing it to match the
            /// property name would stop the value from binding.
            /// </summary>
            [JsonProperty("invalideCampaign")]
            public bool InvalideCampaign { get; set; }

            [JsonProperty("keeperExtName")]
            public string KeeperExtName { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("newUserCpaCommissionDTO")]
            public object NewUserCpaCommissionDTO { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("oriMemberId")]
            public object OriMemberId { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("pubId")]
            public long PubId { get; set; }

            [JsonProperty("reason")]
            public string Reason { get; set; }

            [JsonProperty("refuseComments")]
            public object RefuseComments { get; set; }

            [JsonProperty("sbegintime")]
            public object Sbegintime { get; set; }

            [JsonProperty("sendtime")]
            public object Sendtime { get; set; }

            [JsonProperty("shopKeeperId")]
            public long ShopKeeperId { get; set; }

            [JsonProperty("shopName")]
            public object ShopName { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("status")]
            public long Status { get; set; }

            [JsonProperty("tbknickname")]
            public object Tbknickname { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }

            [JsonProperty("updateTime")]
            public string UpdateTime { get; set; }
        }

        /// <summary>
        /// Page position block for the whole list, filled at most once per reply under Data.
        /// </summary>
        public class Paginator
        {
            [JsonProperty("beginIndex")]
            public long BeginIndex { get; set; }

            [JsonProperty("endIndex")]
            public long EndIndex { get; set; }

            [JsonProperty("firstPage")]
            public long FirstPage { get; set; }

            [JsonProperty("items")]
            public long Items { get; set; }

            [JsonProperty("itemsPerPage")]
            public long ItemsPerPage { get; set; }

            [JsonProperty("lastPage")]
            public long LastPage { get; set; }

            [JsonProperty("length")]
            public long Length { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("offset")]
            public long Offset { get; set; }

            [JsonProperty("page")]
            public long Page { get; set; }

            [JsonProperty("pages")]
            public long Pages { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            /// <summary>
            /// An array of page numbers, left null when the key is absent.
            /// </summary>
            [JsonProperty("slider")]
            public long[] Slider { get; set; }
        }

        /// <summary>
        /// A status entry that carries descriptive strings (key, keycode, keydesc, keyname,
        /// reftables) plus the same paging fields found on each Pagelist row.
        /// </summary>
        public class StatusList
        {
            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("key")]
            public string Key { get; set; }

            [JsonProperty("keycode")]
            public string Keycode { get; set; }

            [JsonProperty("keydesc")]
            public string Keydesc { get; set; }

            [JsonProperty("keyname")]
            public string Keyname { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("reftables")]
            public string Reftables { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            /// <summary>
            /// As with the other long fields, a JSON number beyond the range of long makes
            /// deserialization of the whole reply fail.
            /// </summary>
            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }
        }
    }
}
