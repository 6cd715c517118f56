/*
 * Newtonsoft.Json data classes for a paged order listing response. OrderList is the root object:
 * its data object carries one page of PaymentList records, a Paginator describing where that page
 * sits, and a has-more flag, with info and ok beside it. Each member is bound to its exact JSON
 * key through JsonProperty. Many amounts arrive as preformatted strings, so callers must parse
 * them wherever they need numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BRARITIA.webtool
{
    public class PaymentDetailsResponse
    {
        public class OrderList
        {
            /// <summary>
            /// A single object, not an array, unlike the data member of the campaign response.
            /// </summary>
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// PaymentList has no initializer, so it stays null when the key is missing. Callers should
        /// check it before iterating, unlike the campaign data field, which defaults to an empty
        /// array.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// 是否还有下一页
            /// </summary>
            [JsonProperty("hascount")]
            public bool Hascount { get; set; }

            /// <summary>
            /// All Paginator numbers are long, so large totals or indexes deserialize without
            /// overflowing an int.
            /// </summary>
            [JsonProperty("paginator")]
            public Paginator Paginator { get; set; }

            /// <summary>
            /// 订单信息
            /// </summary>
            [JsonProperty("paymentList")]
            public PaymentList[] PaymentList { get; set; }
        }

        /// <summary>
        /// Values are taken straight from the response. Nothing here checks that page, pages and
        /// the index fields agree with each other.
        /// </summary>
        public class Paginator
        {
            [JsonProperty("beginIndex")]
            public long BeginIndex { get; set; }

            [JsonProperty("endIndex")]
            public long EndIndex { get; set; }

            [JsonProperty("firstPage")]
            public long FirstPage { get; set; }

            /// <summary>
            /// 总记录数
            /// </summary>
            [JsonProperty("items")]
            public long Items { get; set; }

            [JsonProperty("itemsPerPage")]
            public long ItemsPerPage { get; set; }

            [JsonProperty("lastPage")]
            public long LastPage { get; set; }

            [JsonProperty("length")]
            public long Length { get; set; }

            /// <summary>
            /// 下一页
            /// </summary>
            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("offset")]
            public long Offset { get; set; }

            /// <summary>
            /// 当前页数
            /// </summary>
            [JsonProperty("page")]
            public long Page { get; set; }

            /// <summary>
            /// 总页数，每个页面20条
            /// </summary>
            [JsonProperty("pages")]
            public long Pages { get; set; }

            /// <summary>
            /// Non-nullable, so a missing key yields 0 rather than null. The same holds for every
            /// long in this class.
            /// </summary>
            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            /// <summary>
            /// 当前
            /// </summary>
            [JsonProperty("slider")]
            public long[] Slider { get; set; }
        }

        /// <summary>
        /// One order record per element, despite the class name. The array of these lives in Data.
        /// </summary>
        public class PaymentList
        {
            /// <summary>
            /// AuctionId, ExMemberId, TaobaoTradeParentId and Tk3rdTypeStr are typed as object, so
            /// any JSON value is accepted. Callers must inspect the runtime type before using them.
            /// </summary>
            [JsonProperty("auctionId")]
            public object AuctionId { get; set; }

            [JsonProperty("auctionNum")]
            public long AuctionNum { get; set; }

            [JsonProperty("auctionTitle")]
            public string AuctionTitle { get; set; }

            [JsonProperty("auctionUrl")]
            public string AuctionUrl { get; set; }

            [JsonProperty("bizType")]
            public long BizType { get; set; }

            /// <summary>
            /// Times are kept as strings. No date parsing happens during deserialization, so the
            /// format is whatever the service sends.
            /// </summary>
            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            [JsonProperty("discountAndSubsidyToString")]
            public string DiscountAndSubsidyToString { get; set; }

            /// <summary>
            /// 订单付款时间
            /// </summary>
            [JsonProperty("earningTime")]
            public string EarningTime { get; set; }

            [JsonProperty("exMemberId")]
            public object ExMemberId { get; set; }

            [JsonProperty("exNickName")]
            public string ExNickName { get; set; }

            [JsonProperty("exShopTitle")]
            public string ExShopTitle { get; set; }

            /// <summary>
            /// 预估收入
            /// </summary>
            [JsonProperty("feeString")]
            public string FeeString { get; set; }

            [JsonProperty("finalDiscountToString")]
            public string FinalDiscountToString { get; set; }

            /// <summary>
            /// 订单金额
            /// </summary>
            [JsonProperty("payPrice")]
            public double PayPrice { get; set; }

            /// <summary>
            /// 1：订单失效，2：订单结算
            /// </summary>
            [JsonProperty("payStatus")]
            public long PayStatus { get; set; }

            /// <summary>
            /// Nullable, unlike PayPrice, so a null or absent value stays null instead of becoming
            /// 0. RealPayFeeString is a separate key and is not computed from this one here.
            /// </summary>
            [JsonProperty("realPayFee")]
            public double? RealPayFee { get; set; }

            [JsonProperty("realPayFeeString")]
            public string RealPayFeeString { get; set; }

            [JsonProperty("shareRate")]
            public string ShareRate { get; set; }

            [JsonProperty("taobaoTradeParentId")]
            public object TaobaoTradeParentId { get; set; }

            [JsonProperty("terminalType")]
            public string TerminalType { get; set; }

            /// <summary>
            /// Held as a long, while most other fee values in this class are strings or doubles.
            /// </summary>
            [JsonProperty("tk3rdPubShareFee")]
            public long Tk3rdPubShareFee { get; set; }

            [JsonProperty("tk3rdTypeStr")]
            public object Tk3rdTypeStr { get; set; }

            [JsonProperty("tkBizTag")]
            public long TkBizTag { get; set; }

            [JsonProperty("tkPubShareFeeString")]
            public string TkPubShareFeeString { get; set; }

            /// <summary>
            /// A numeric rate. TkShareRateToString is read from its own key and is not derived from
            /// this value here.
            /// </summary>
            [JsonProperty("tkShareRate")]
            public double TkShareRate { get; set; }

            [JsonProperty("tkShareRateToString")]
            public string TkShareRateToString { get; set; }

            [JsonProperty("totalAlipayFeeString")]
            public string TotalAlipayFeeString { get; set; }
        }

        /// <summary>
        /// Separate type from ItemCampaignsResponse.Info even though the shape is the same; the two cannot be used
        /// in each other's place.
        /// </summary>
        public class Info
        {
            /// <summary>
            /// Typed as object so the message may be any JSON value, including null.
            /// </summary>
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }
    }
}
