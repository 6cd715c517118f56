/*
 * Newtonsoft.Json mapping types for a campaign-list response. Campaigns is the root, its Data
 * holds arrays of CampaignList and ExsitApplyList entries, and each CampaignList may carry a
 * RptCpsShCampaign30d summary. Every member is bound to its JSON key by JsonProperty, so the C#
 * names can change freely, but the key strings must match the payload exactly, including spellings
 * such as exsitApplyList and invalideCampaign. The types hold no methods or shared state.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// Holds only nested types and no state, so each shape is named as ShopCampaignsResponse.CampaignList, ShopCampaignsResponse.Data
    /// and so on.
    /// </summary>
    public class ShopCampaignsResponse
    {
        /// <summary>
        /// One campaign entry. Its numeric keys map to non-nullable long, so a JSON null in any of
        /// them makes Newtonsoft throw during deserialization, while a missing key leaves 0. Only
        /// avgCommission, as long?, accepts null.
        /// </summary>
        public class CampaignList
        {
            [JsonProperty("auditScore")]
            public long AuditScore { get; set; }

            /// <summary>
            /// Unlike the other numbers, this is null when the key is missing or null, so callers
            /// must check HasValue before doing arithmetic with it.
            /// </summary>
            [JsonProperty("avgCommission")]
            public long? AvgCommission { get; set; }

            /// <summary>
            /// Kept as a separate string. Nothing in these types keeps it consistent with
            /// avgCommission.
            /// </summary>
            [JsonProperty("avgCommissionToString")]
            public string AvgCommissionToString { get; set; }

            [JsonProperty("campaignComments")]
            public string CampaignComments { get; set; }

            [JsonProperty("campaignId")]
            public long CampaignId { get; set; }

            [JsonProperty("campaignName")]
            public string CampaignName { get; set; }

            [JsonProperty("campaignType")]
            public long CampaignType { get; set; }

            [JsonProperty("canAddGroup")]
            public long CanAddGroup { get; set; }

            /// <summary>
            /// Typed as object, so this holds whatever Newtonsoft builds for an untyped target: a
            /// JToken for objects and arrays, and a plain value otherwise. Callers must inspect or
            /// cast it.
            /// </summary>
            [JsonProperty("cpsCommissionDOs")]
            public object CpsCommissionDOs { get; set; }

            /// <summary>
            /// createTime, startTime and updateTime stay as raw strings, which callers must parse
            /// themselves.
            /// </summary>
            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("endTime")]
            public object EndTime { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("highUserCpaCommissionDTO")]
            public object HighUserCpaCommissionDTO { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("newUserCpaCommissionDTO")]
            public object NewUserCpaCommissionDTO { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("properties")]
            public long Properties { get; set; }

            /// <summary>
            /// Null when the key is missing or null, so check it before reading its fields.
            /// </summary>
            [JsonProperty("rptCpsShCampaign30d")]
            public RptCpsShCampaign30d RptCpsShCampaign30d { get; set; }

            [JsonProperty("shopKeeperId")]
            public long ShopKeeperId { get; set; }

            [JsonProperty("shopKeeperIds")]
            public object ShopKeeperIds { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("startTime")]
            public string StartTime { get; set; }

            [JsonProperty("status")]
            public long Status { get; set; }

            [JsonProperty("stopTime")]
            public object StopTime { get; set; }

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
        /// Root of the response. The top-level ok and info.ok are separate values, and nothing here
        /// links them, so each must be read on its own.
        /// </summary>
        public class Campaigns
        {
            /// <summary>
            /// This resolves to ShopCampaignsResponse.Data, not the namespace-level Data in
            /// guideListData.cs, because nested type names are looked up first.
            /// </summary>
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Left untyped like the other object members, so its shape is whatever the payload
            /// sends.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// The lists are fields rather than properties and start as empty arrays. When a key is
        /// absent, a loop over that list runs zero times instead of hitting null.
        /// </summary>
        public class Data
        {
            [JsonProperty("campaignList")]
            public CampaignList[] CampaignList = new CampaignList[0];

            [JsonProperty("exsitApplyList")]
            public ExsitApplyList[] ExsitApplyList = new ExsitApplyList[0];
        }

        /// <summary>
        /// One application record. campaignId and status are longs, but campaignName, campaignType
        /// and campaignStatus are object, so unlike in CampaignList their values need casting.
        /// </summary>
        public class ExsitApplyList
        {
            [JsonProperty("campaignId")]
            public long CampaignId { get; set; }

            [JsonProperty("campaignName")]
            public object CampaignName { get; set; }

            [JsonProperty("campaignStatus")]
            public object CampaignStatus { get; set; }

            [JsonProperty("campaignType")]
            public object CampaignType { get; set; }

            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("highUserCpaCommissionDTO")]
            public object HighUserCpaCommissionDTO { get; set; }

            [JsonProperty("id")]
            public long Id { get; set; }

            [JsonProperty("invalideCampaign")]
            public bool InvalideCampaign { get; set; }

            [JsonProperty("keeperExtName")]
            public object KeeperExtName { get; set; }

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
        /// message is object, so it may hold a string or a structured value, depending on the
        /// payload.
        /// </summary>
        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// Thirty-day figures for one campaign, with amounts as double and counts as long. Doubles
        /// carry binary rounding (for example, 0.1 + 0.2 gives 0.30000000000000004), so round them
        /// before display or comparison.
        /// </summary>
        public class RptCpsShCampaign30d
        {
            [JsonProperty("campaignId")]
            public long CampaignId { get; set; }

            [JsonProperty("ninetyPubNum")]
            public long NinetyPubNum { get; set; }

            [JsonProperty("thirtyCmCommisionAmt")]
            public double ThirtyCmCommisionAmt { get; set; }

            [JsonProperty("thirtyCmSettleAmt")]
            public double ThirtyCmSettleAmt { get; set; }

            [JsonProperty("thirtyCmSettleNum")]
            public long ThirtyCmSettleNum { get; set; }
        }
    }
}
