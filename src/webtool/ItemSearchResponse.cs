/*
 * Declares the object graph that Newtonsoft.Json fills when a search response is deserialized,
 * with Search as the root. Its data branch carries the filter condition echoed back, a head block
 * of counts and timings, a paginator and the array of result items, while info and ok sit beside
 * it. Each member is bound to its JSON key through JsonProperty, so the C# name and the key string
 * can differ and only the key string decides the mapping. The nested types hold no logic and share
 * no state, and the few field initializers survive only when their key is missing from the JSON.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
namespace BRARITIA.webtool
{
    /// <summary>
    /// Has no members of its own and only scopes the nested types; the root of the response shape
    /// is the nested Search type.
    /// </summary>
    public class ItemSearchResponse
    {
        /// <summary>
        /// Every member here is typed object, so Newtonsoft.Json stores a number, string or boolean
        /// as a primitive, an object as a JObject, an array as a JArray, and null as null, and
        /// readers must check the runtime type before converting.
        /// </summary>
        public class Condition
        {
            [JsonProperty("auctionTag")]
            public object AuctionTag { get; set; }

            [JsonProperty("endPrice")]
            public object EndPrice { get; set; }

            [JsonProperty("endRatesum")]
            public object EndRatesum { get; set; }

            [JsonProperty("endTkRate")]
            public object EndTkRate { get; set; }

            [JsonProperty("freeShipment")]
            public object FreeShipment { get; set; }

            [JsonProperty("hasUmpBonus")]
            public object HasUmpBonus { get; set; }

            [JsonProperty("hGoodRate")]
            public object HGoodRate { get; set; }

            [JsonProperty("hPayRate30")]
            public object HPayRate30 { get; set; }

            [JsonProperty("hSellerGoodrat")]
            public object HSellerGoodrat { get; set; }

            [JsonProperty("hSpayRate30")]
            public object HSpayRate30 { get; set; }

            [JsonProperty("includeDxjh")]
            public object IncludeDxjh { get; set; }

            [JsonProperty("isBizActivity")]
            public object IsBizActivity { get; set; }

            [JsonProperty("jhs")]
            public object Jhs { get; set; }

            [JsonProperty("loc")]
            public object Loc { get; set; }

            [JsonProperty("lRfdRate")]
            public object LRfdRate { get; set; }

            [JsonProperty("npxType")]
            public object NpxType { get; set; }

            [JsonProperty("picQuality")]
            public object PicQuality { get; set; }

            [JsonProperty("queryType")]
            public object QueryType { get; set; }

            [JsonProperty("selectedNavigator")]
            public object SelectedNavigator { get; set; }

            [JsonProperty("shopTag")]
            public object ShopTag { get; set; }

            [JsonProperty("sortType")]
            public object SortType { get; set; }

            [JsonProperty("startBiz30day")]
            public object StartBiz30day { get; set; }

            [JsonProperty("startDsr")]
            public object StartDsr { get; set; }

            [JsonProperty("startPayUv30")]
            public object StartPayUv30 { get; set; }

            [JsonProperty("startPrice")]
            public object StartPrice { get; set; }

            [JsonProperty("startQuantity")]
            public object StartQuantity { get; set; }

            [JsonProperty("startRatesum")]
            public object StartRatesum { get; set; }

            [JsonProperty("startRlRate")]
            public object StartRlRate { get; set; }

            [JsonProperty("startSpay30")]
            public object StartSpay30 { get; set; }

            [JsonProperty("startTkRate")]
            public object StartTkRate { get; set; }

            [JsonProperty("startTkTotalSales")]
            public object StartTkTotalSales { get; set; }

            [JsonProperty("subOeRule")]
            public object SubOeRule { get; set; }

            [JsonProperty("typeTagName")]
            public object TypeTagName { get; set; }

            [JsonProperty("userType")]
            public object UserType { get; set; }
        }
        /// <summary>
        /// Condition, Head and Paginator stay null when their key is missing, whereas PageList
        /// starts as an empty array.
        /// </summary>
        public class Data
        {
            [JsonProperty("condition")]
            public Condition Condition { get; set; }

            [JsonProperty("extraInfo")]
            public object ExtraInfo { get; set; }

            [JsonProperty("head")]
            public Head Head { get; set; }

            [JsonProperty("navigator")]
            public object Navigator { get; set; }

            [JsonProperty("paginator")]
            public Paginator Paginator { get; set; }

            /// <summary>
            /// A field with an initializer rather than a property, so a response without a pageList
            /// key leaves a zero-length array and a loop over it runs zero times; an explicit JSON
            /// null still replaces it with null.
            /// </summary>
            [JsonProperty("pageList")]
            public PageList[] PageList = new PageList[0];
        }
        /// <summary>
        /// The long members are not nullable, so a JSON null in any of them makes deserialization
        /// throw instead of yielding zero.
        /// </summary>
        public class Head
        {
            [JsonProperty("docsfound")]
            public long Docsfound { get; set; }

            [JsonProperty("docsreturn")]
            public long Docsreturn { get; set; }

            [JsonProperty("errmsg")]
            public object Errmsg { get; set; }

            [JsonProperty("fromcache")]
            public object Fromcache { get; set; }

            [JsonProperty("ha3time")]
            public long Ha3time { get; set; }

            [JsonProperty("pageNo")]
            public long PageNo { get; set; }

            [JsonProperty("pageSize")]
            public long PageSize { get; set; }

            [JsonProperty("processtime")]
            public long Processtime { get; set; }

            /// <summary>
            /// Info also has a pvid key; the two are read independently and nothing here checks
            /// that they match.
            /// </summary>
            [JsonProperty("pvid")]
            public string Pvid { get; set; }

            [JsonProperty("responseTxt")]
            public object ResponseTxt { get; set; }

            [JsonProperty("searchUrl")]
            public object SearchUrl { get; set; }

            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("version")]
            public string Version { get; set; }
        }
        /// <summary>
        /// Status block read beside Data; its Ok comes from the info object's own ok key and is
        /// separate from Search.Ok.
        /// </summary>
        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }

            [JsonProperty("pvid")]
            public string Pvid { get; set; }
        }
        /// <summary>
        /// Despite the name, each instance is one result item, and Data.PageList holds the array of
        /// them.
        /// </summary>
        public class PageList
        {
            [JsonProperty("auctionTag")]
            public string AuctionTag { get; set; }

            [JsonProperty("auctionUrl")]
            public string AuctionUrl { get; set; }

            [JsonProperty("couponActivityId")]
            public object CouponActivityId { get; set; }

            [JsonProperty("couponAmount")]
            public long CouponAmount { get; set; }

            /// <summary>
            /// Coupon start and end times stay strings, so no date parsing happens during
            /// deserialization and callers must parse them themselves.
            /// </summary>
            [JsonProperty("couponEffectiveEndTime")]
            public string CouponEffectiveEndTime { get; set; }

            [JsonProperty("couponEffectiveStartTime")]
            public string CouponEffectiveStartTime { get; set; }

            [JsonProperty("couponInfo")]
            public string CouponInfo { get; set; }

            [JsonProperty("couponLeftCount")]
            public long CouponLeftCount { get; set; }

            [JsonProperty("couponLink")]
            public string CouponLink { get; set; }

            [JsonProperty("couponLinkTaoToken")]
            public string CouponLinkTaoToken { get; set; }

            [JsonProperty("couponOriLink")]
            public object CouponOriLink { get; set; }

            [JsonProperty("couponTotalCount")]
            public long CouponTotalCount { get; set; }

            [JsonProperty("dayLeft")]
            public long DayLeft { get; set; }

            [JsonProperty("debugInfo")]
            public object DebugInfo { get; set; }

            [JsonProperty("eventCreatorId")]
            public long EventCreatorId { get; set; }

            [JsonProperty("eventRate")]
            public object EventRate { get; set; }

            [JsonProperty("hasRecommended")]
            public long HasRecommended { get; set; }

            [JsonProperty("hasSame")]
            public long HasSame { get; set; }

            [JsonProperty("hasUmpBonus")]
            public object HasUmpBonus { get; set; }

            [JsonProperty("includeDxjh")]
            public long IncludeDxjh { get; set; }

            [JsonProperty("isBizActivity")]
            public object IsBizActivity { get; set; }

            [JsonProperty("leafCatId")]
            public long LeafCatId { get; set; }

            [JsonProperty("nick")]
            public string Nick { get; set; }

            [JsonProperty("pictUrl")]
            public string PictUrl { get; set; }

            /// <summary>
            /// Prices and rates are double, so a value such as 19.9 keeps its fraction, while keys
            /// bound to long, such as couponAmount, must arrive as whole numbers.
            /// </summary>
            [JsonProperty("reservePrice")]
            public double ReservePrice { get; set; }

            [JsonProperty("rlRate")]
            public double RlRate { get; set; }

            [JsonProperty("rootCategoryName")]
            public object RootCategoryName { get; set; }

            [JsonProperty("rootCatId")]
            public long RootCatId { get; set; }

            [JsonProperty("rootCatScore")]
            public long RootCatScore { get; set; }

            [JsonProperty("sameItemPid")]
            public string SameItemPid { get; set; }

            [JsonProperty("sellerId")]
            public long SellerId { get; set; }

            [JsonProperty("shopTitle")]
            public string ShopTitle { get; set; }

            [JsonProperty("title")]
            public string Title { get; set; }

            [JsonProperty("tk3rdRate")]
            public object Tk3rdRate { get; set; }

            [JsonProperty("tkCommFee")]
            public double TkCommFee { get; set; }

            [JsonProperty("tkRate")]
            public double TkRate { get; set; }

            [JsonProperty("tkSpecialCampaignIdRateMap")]
            public object TkSpecialCampaignIdRateMap { get; set; }

            [JsonProperty("totalFee")]
            public double TotalFee { get; set; }

            [JsonProperty("totalNum")]
            public long TotalNum { get; set; }

            [JsonProperty("umpBonus")]
            public object UmpBonus { get; set; }

            [JsonProperty("userType")]
            public long UserType { get; set; }

            [JsonProperty("userTypeName")]
            public object UserTypeName { get; set; }

            /// <summary>
            /// The last four members are fields with initializers, unlike the properties above;
            /// each keeps its initial value only when its key is absent, and any value present in
            /// the JSON overwrites it.
            /// </summary>
            [JsonProperty("auctionId")]
            public long AuctionId = 0;

            [JsonProperty("biz30day")]
            public long Biz30day = 0;

            /// <summary>
            /// An item without couponStartFee reports 999 rather than 0, so a zero here means the
            /// key was present with the value zero.
            /// </summary>
            [JsonProperty("couponStartFee")]
            public long CouponStartFee = 999;

            [JsonProperty("zkPrice")]
            public double ZkPrice = 0;
        }

        /// <summary>
        /// Values are stored as received; nothing here checks that Page lies between FirstPage and
        /// LastPage or that BeginIndex does not exceed EndIndex.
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
            /// Like Data.PageList, starts as an empty array, so a response without a slider key
            /// yields Length 0 rather than null.
            /// </summary>
            [JsonProperty("slider")]
            public long[] Slider = new long[0];
        }
        /// <summary>
        /// If the data key is absent, Data stays null, so code reading Data.PageList or Data.Head
        /// must check Data first.
        /// </summary>
        public class Search
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Typed object, so it holds whatever shape the response puts under invalidKey,
            /// including null.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            /// <summary>
            /// An absent ok key leaves false, which cannot be told apart from an explicit false;
            /// the same holds for Info.Ok.
            /// </summary>
            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }
    }
}
