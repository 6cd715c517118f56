/*
 * Declares the nested types that Json.NET deserializes a paged item-list response into.
 * MerchandiseDetail is the root: its Data holds campaign-level values, a Paginator with page
 * counters, and a Pagelist array with one entry per item, while Info and the top-level Ok carry
 * status. The outer class has no members of its own and only groups these types. Each JsonProperty
 * attribute names the key its member is read from and written to, and a key absent from the JSON
 * leaves that member at its default: 0, false, null, or the preset empty array.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class CampaignItemsResponse
    {

        /// <summary>
        /// Page counters for the item list, all typed long, so a missing key reads as 0 and cannot
        /// be told apart from a real zero page or index.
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
            /// A public field rather than a property, which Json.NET still maps. It starts as an
            /// empty array, so a response without a slider key still leaves a non-null array to
            /// iterate.
            /// </summary>
            [JsonProperty("slider")]
            public long[] Slider = new long[] { };
        }
        /// <summary>
        /// One entry of the item list. The members typed object take whatever JSON token arrives,
        /// such as a number, a string or a nested object, so callers must check the runtime type
        /// before using them.
        /// </summary>
        public class Pagelist
        {
            [JsonProperty("auctionId")]
            public object AuctionId { get; set; }

            [JsonProperty("auctionUrl")]
            public string AuctionUrl { get; set; }

            [JsonProperty("biz30day")]
            public long Biz30day { get; set; }

            [JsonProperty("calCommission")]
            public double CalCommission { get; set; }

            /// <summary>
            /// Typed string, unlike the numeric counts in this class, so the value is kept as text
            /// and not parsed here.
            /// </summary>
            [JsonProperty("commentCount")]
            public string CommentCount { get; set; }

            [JsonProperty("commissionRate")]
            public double CommissionRate { get; set; }

            [JsonProperty("commissionRatePercent")]
            public double CommissionRatePercent { get; set; }

            [JsonProperty("groupCommission")]
            public double GroupCommission { get; set; }

            [JsonProperty("groupId")]
            public long GroupId { get; set; }

            [JsonProperty("groupRate")]
            public double GroupRate { get; set; }

            [JsonProperty("hasCommonCampaign")]
            public bool HasCommonCampaign { get; set; }

            [JsonProperty("nick")]
            public string Nick { get; set; }

            [JsonProperty("pictUrl")]
            public string PictUrl { get; set; }

            [JsonProperty("reservePrice")]
            public double ReservePrice { get; set; }

            [JsonProperty("rootCat")]
            public long RootCat { get; set; }

            [JsonProperty("specialAuctionCommission")]
            public bool SpecialAuctionCommission { get; set; }

            [JsonProperty("title")]
            public string Title { get; set; }

            [JsonProperty("totalFee")]
            public double TotalFee { get; set; }

            [JsonProperty("totalNum")]
            public long TotalNum { get; set; }

            [JsonProperty("userNumberId")]
            public object UserNumberId { get; set; }

            [JsonProperty("userType")]
            public long UserType { get; set; }

            [JsonProperty("useSpecialCampaignCommission")]
            public bool UseSpecialCampaignCommission { get; set; }

            [JsonProperty("zkPrice")]
            public double ZkPrice { get; set; }

            [JsonProperty("zkRate")]
            public double ZkRate { get; set; }

            [JsonProperty("zkType")]
            public string ZkType { get; set; }
        }
        /// <summary>
        /// Campaign-level values, the paging state and the items of the current page.
        /// </summary>
        public class Data
        {
            [JsonProperty("campaignID")]
            public long CampaignID { get; set; }

            [JsonProperty("joined")]
            public bool Joined { get; set; }

            [JsonProperty("oriMemberid")]
            public long OriMemberid { get; set; }

            [JsonProperty("paginator")]
            public Paginator Paginator { get; set; }

            [JsonProperty("searchUrl")]
            public string SearchUrl { get; set; }

            /// <summary>
            /// Preset to an empty array, so a response without a pagelist key yields zero items
            /// rather than null.
            /// </summary>
            [JsonProperty("pagelist")]
            public Pagelist[] Pagelist = new Pagelist[] { };
        }
        /// <summary>
        /// Root of the response. Status appears twice, as Ok here and as Info.Ok, and nothing in
        /// these types reconciles the two values.
        /// </summary>
        public class MerchandiseDetail
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Typed object, so it holds whatever JSON token the response supplies, including null.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }
        public class Info
        {
            /// <summary>
            /// Typed object rather than string, so a structured message is kept as it arrives, and
            /// callers must check its runtime type.
            /// </summary>
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

    }
}
