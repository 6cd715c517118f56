/*
 * Maps one JSON search reply onto a tree of nested classes, so Json.NET can read it into typed
 * objects or write it back out. Qqhd sits at the root and holds Data and Info. Data in turn holds
 * Condition, Head, Paginator and an array of PageList entries, one per returned item. Every member
 * is a plain get/set property or public field tagged with its JSON key, so there is no logic, no
 * validation and no required call order: the serializer fills whichever keys are present and
 * leaves the rest at their defaults.
 */
namespace BRARITIA.webtool
{
  /// <summary>
  /// Every reply type is nested here, so outside code names them as QqhdSearchResponse.Data, QqhdSearchResponse.Head and so on.
  /// Only the public properties and fields are read or written by Json.NET. The private backing
  /// fields are ignored, so each value appears once in the JSON.
  /// </summary>
  public  class QqhdSearchResponse
{
    /// <summary>
    /// Holds the filter and sort settings that come back with the reply. Only QueryType and
    /// SortType have a fixed type (long). The other members are object, so a number, string, array
    /// or JSON object is accepted for any of them, and callers must inspect the runtime type before
    /// use. For example, "startPrice": "10" and "startPrice": 10 both deserialize without error,
    /// but they land as different runtime types.
    /// </summary>
    public class Condition
    {
        /// <summary>
        /// Each object-typed field defaults to null, and JSON null or a missing key also leaves it
        /// null, so the value here cannot tell those two cases apart. Under default serializer
        /// settings a null member is still written out as null.
        /// </summary>
        private object auctionTag;
        private object endPrice;
        private object endRatesum;
        private object endTkRate;
        private object freeShipment;
        private object hasUmpBonus;
        private object hGoodRate;
        private object hPayRate30;
        private object hSellerGoodrat;
        private object hSpayRate30;
        private object includeDxjh;
        private object isBizActivity;
        private object jhs;
        private object loc;
        private object lRfdRate;
        private object npxType;
        private object picQuality;
        /// <summary>
        /// As a non-nullable long, a missing "queryType" leaves 0, while an explicit JSON null
        /// makes Json.NET throw during deserialization rather than store a value. SortType below
        /// behaves the same way.
        /// </summary>
        private long queryType;
        private object selectedNavigator;
        private object shopTag;
        private long sortType;
        private object startBiz30day;
        private object startDsr;
        private object startPayUv30;
        private object startPrice;
        private object startQuantity;
        private object startRatesum;
        private object startRlRate;
        private object startSpay30;
        private object startTkRate;
        private object startTkTotalSales;
        private object subOeRule;
        private object typeTagName;
        private object userType;
        /// <summary>
        /// The attribute's string is the JSON key that is read and written. Renaming the C#
        /// property does not change the JSON, but editing this string changes which key is bound.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("auctionTag")]
        public object AuctionTag { get => auctionTag; set => auctionTag = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("endPrice")]
        public object EndPrice { get => endPrice; set => endPrice = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("endRatesum")]
        public object EndRatesum { get => endRatesum; set => endRatesum = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("endTkRate")]
        public object EndTkRate { get => endTkRate; set => endTkRate = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("freeShipment")]
        public object FreeShipment { get => freeShipment; set => freeShipment = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("hasUmpBonus")]
        public object HasUmpBonus { get => hasUmpBonus; set => hasUmpBonus = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("hGoodRate")]
        public object HGoodRate { get => hGoodRate; set => hGoodRate = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("hPayRate30")]
        public object HPayRate30 { get => hPayRate30; set => hPayRate30 = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("hSellerGoodrat")]
        public object HSellerGoodrat { get => hSellerGoodrat; set => hSellerGoodrat = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("hSpayRate30")]
        public object HSpayRate30 { get => hSpayRate30; set => hSpayRate30 = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("includeDxjh")]
        public object IncludeDxjh { get => includeDxjh; set => includeDxjh = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("isBizActivity")]
        public object IsBizActivity { get => isBizActivity; set => isBizActivity = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("jhs")]
        public object Jhs { get => jhs; set => jhs = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("loc")]
        public object Loc { get => loc; set => loc = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("lRfdRate")]
        public object LRfdRate { get => lRfdRate; set => lRfdRate = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("npxType")]
        public object NpxType { get => npxType; set => npxType = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("picQuality")]
        public object PicQuality { get => picQuality; set => picQuality = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("queryType")]
        public long QueryType { get => queryType; set => queryType = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("selectedNavigator")]
        public object SelectedNavigator { get => selectedNavigator; set => selectedNavigator = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("shopTag")]
        public object ShopTag { get => shopTag; set => shopTag = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("sortType")]
        public long SortType { get => sortType; set => sortType = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startBiz30day")]
        public object StartBiz30day { get => startBiz30day; set => startBiz30day = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startDsr")]
        public object StartDsr { get => startDsr; set => startDsr = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startPayUv30")]
        public object StartPayUv30 { get => startPayUv30; set => startPayUv30 = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startPrice")]
        public object StartPrice { get => startPrice; set => startPrice = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startQuantity")]
        public object StartQuantity { get => startQuantity; set => startQuantity = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startRatesum")]
        public object StartRatesum { get => startRatesum; set => startRatesum = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startRlRate")]
        public object StartRlRate { get => startRlRate; set => startRlRate = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startSpay30")]
        public object StartSpay30 { get => startSpay30; set => startSpay30 = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startTkRate")]
        public object StartTkRate { get => startTkRate; set => startTkRate = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("startTkTotalSales")]
        public object StartTkTotalSales { get => startTkTotalSales; set => startTkTotalSales = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("subOeRule")]
        public object SubOeRule { get => subOeRule; set => subOeRule = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("typeTagName")]
        public object TypeTagName { get => typeTagName; set => typeTagName = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("userType")]
        public object UserType { get => userType; set => userType = value; }
    }

    /// <summary>
    /// Payload of the search: the returned Condition, the summary Head, the paging Paginator and
    /// the items in PageList. Condition, Head and Paginator are null when their keys are absent, so
    /// code reading them needs null checks. ExtraInfo and Navigator are untyped, like the object
    /// members of Condition.
    /// </summary>
    public class Data
    {
        private Condition condition;
        private object extraInfo;
        private Head head;
        private object navigator;
        private Paginator paginator;
        [Newtonsoft.Json.JsonPropertyAttribute("condition")]
        public Condition Condition { get => condition; set => condition = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("extraInfo")]
        public object ExtraInfo { get => extraInfo; set => extraInfo = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("head")]
        public Head Head { get => head; set => head = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("navigator")]
        public object Navigator { get => navigator; set => navigator = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("paginator")]
        public Paginator Paginator { get => paginator; set => paginator = value; }
        /// <summary>
        /// A public field rather than a property, but Json.NET still binds it because of the
        /// attribute. It starts as an empty array, so a reply without "pageList" yields Length 0
        /// instead of null. An explicit "pageList": null still replaces it with null. Each JSON
        /// array element becomes one PageList, in the order given.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("pageList")]
        public PageList[] PageList = new PageList[0];
    }

    /// <summary>
    /// Summary block of the search. Docsfound and Docsreturn are separate counts read as given;
    /// nothing here checks that one is at most the other, or that Docsreturn matches
    /// PageList.Length. PageNo and PageSize are likewise independent of the values in Paginator.
    /// </summary>
    public class Head
    {
        /// <summary>
        /// Like every long and double in these classes, this field reads 0 when the key is missing,
        /// and a JSON null in its place causes a serialization exception.
        /// </summary>
        private long docsfound;
        private long docsreturn;
        /// <summary>
        /// Errmsg is untyped, so it may hold a string, a JSON object or null, depending on the
        /// reply.
        /// </summary>
        private object errmsg;
        private object fromcache;
        private long ha3time;
        private long pageNo;
        private long pageSize;
        private long processtime;
        /// <summary>
        /// Pvid also appears in Info. The two are separate strings read from separate JSON objects,
        /// and nothing here compares or synchronizes them.
        /// </summary>
        private string pvid;
        private object responseTxt;
        private object searchUrl;
        /// <summary>
        /// Status and Version are kept as raw strings, with no check against a set of allowed
        /// values.
        /// </summary>
        private string status;
        private string version;
        [Newtonsoft.Json.JsonPropertyAttribute("docsfound")]
        public long Docsfound { get => docsfound; set => docsfound = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("docsreturn")]
        public long Docsreturn { get => docsreturn; set => docsreturn = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("errmsg")]
        public object Errmsg { get => errmsg; set => errmsg = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("fromcache")]
        public object Fromcache { get => fromcache; set => fromcache = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("ha3time")]
        public long Ha3time { get => ha3time; set => ha3time = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("pageNo")]
        public long PageNo { get => pageNo; set => pageNo = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("pageSize")]
        public long PageSize { get => pageSize; set => pageSize = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("processtime")]
        public long Processtime { get => processtime; set => processtime = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("pvid")]
        public string Pvid { get => pvid; set => pvid = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("responseTxt")]
        public object ResponseTxt { get => responseTxt; set => responseTxt = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("searchUrl")]
        public object SearchUrl { get => searchUrl; set => searchUrl = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("status")]
        public string Status { get => status; set => status = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("version")]
        public string Version { get => version; set => version = value; }
    }

    /// <summary>
    /// Status block beside Data. Ok defaults to false when the "ok" key is missing, so a reply that
    /// lacks the key reads the same as one that reports false.
    /// </summary>
    public class Info
    {
        private object message;
        private bool ok;
        private string pvid;
        [Newtonsoft.Json.JsonPropertyAttribute("message")]
        public object Message { get => message; set => message = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("ok")]
        public bool Ok { get => ok; set => ok = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("pvid")]
        public string Pvid { get => pvid; set => pvid = value; }
    }

    /// <summary>
    /// One search result item. Ids and counts use long, prices and rates use double, and text and
    /// links use string. For example, the element {"auctionId": 5, "zkPrice": 25, "title": "x"}
    /// yields AuctionId 5, ZkPrice 25.0 and Title "x", with every other long or double at 0 and
    /// every string or object member null.
    /// </summary>
    public class PageList
    {
        /// <summary>
        /// AuctionId is a 64-bit long, so ids beyond the int range are held intact.
        /// </summary>
        private long auctionId;
        private string auctionUrl;
        private long biz30day;
        private long dayLeft;
        private object debugInfo;
        private long eventCreatorId;
        /// <summary>
        /// The double members are binary floating point, so decimal values are stored as the
        /// nearest double. For example, 0.1 is not held exactly, and sums of prices or rates can
        /// differ in the last digits.
        /// </summary>
        private double eventRate;
        private long hasRecommended;
        private long hasSame;
        /// <summary>
        /// HasUmpBonus and IsBizActivity are object here, while IncludeDxjh is a long; in Condition
        /// all three are object. The same key name can therefore need different handling depending
        /// on which class reads it.
        /// </summary>
        private object hasUmpBonus;
        private long includeDxjh;
        private object isBizActivity;
        private long leafCatId;
        private string nick;
        private string pictUrl;
        private double reservePrice;
        private double rlRate;
        private long rootCatId;
        private long rootCatScore;
        private string sameItemPid;
        private long sellerId;
        private string shopTitle;
        private string title;
        private double tk3rdRate;
        private double tkCommFee;
        private double tkRate;
        /// <summary>
        /// Kept untyped, so a JSON map under this key arrives as a Json.NET JObject whose keys and
        /// values the caller must read itself.
        /// </summary>
        private object tkSpecialCampaignIdRateMap;
        private double totalFee;
        private long totalNum;
        private object umpBonus;
        private long userType;
        private double zkPrice;
        [Newtonsoft.Json.JsonPropertyAttribute("auctionId")]
        public long AuctionId { get => auctionId; set => auctionId = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("auctionUrl")]
        public string AuctionUrl { get => auctionUrl; set => auctionUrl = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("biz30day")]
        public long Biz30day { get => biz30day; set => biz30day = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("dayLeft")]
        public long DayLeft { get => dayLeft; set => dayLeft = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("debugInfo")]
        public object DebugInfo { get => debugInfo; set => debugInfo = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("eventCreatorId")]
        public long EventCreatorId { get => eventCreatorId; set => eventCreatorId = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("eventRate")]
        public double EventRate { get => eventRate; set => eventRate = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("hasRecommended")]
        public long HasRecommended { get => hasRecommended; set => hasRecommended = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("hasSame")]
        public long HasSame { get => hasSame; set => hasSame = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("hasUmpBonus")]
        public object HasUmpBonus { get => hasUmpBonus; set => hasUmpBonus = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("includeDxjh")]
        public long IncludeDxjh { get => includeDxjh; set => includeDxjh = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("isBizActivity")]
        public object IsBizActivity { get => isBizActivity; set => isBizActivity = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("leafCatId")]
        public long LeafCatId { get => leafCatId; set => leafCatId = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("nick")]
        public string Nick { get => nick; set => nick = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("pictUrl")]
        public string PictUrl { get => pictUrl; set => pictUrl = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("reservePrice")]
        public double ReservePrice { get => reservePrice; set => reservePrice = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("rlRate")]
        public double RlRate { get => rlRate; set => rlRate = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("rootCatId")]
        public long RootCatId { get => rootCatId; set => rootCatId = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("rootCatScore")]
        public long RootCatScore { get => rootCatScore; set => rootCatScore = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("sameItemPid")]
        public string SameItemPid { get => sameItemPid; set => sameItemPid = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("sellerId")]
        public long SellerId { get => sellerId; set => sellerId = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("shopTitle")]
        public string ShopTitle { get => shopTitle; set => shopTitle = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("title")]
        public string Title { get => title; set => title = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("tk3rdRate")]
        public double Tk3rdRate { get => tk3rdRate; set => tk3rdRate = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("tkCommFee")]
        public double TkCommFee { get => tkCommFee; set => tkCommFee = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("tkRate")]
        public double TkRate { get => tkRate; set => tkRate = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("tkSpecialCampaignIdRateMap")]
        public object TkSpecialCampaignIdRateMap { get => tkSpecialCampaignIdRateMap; set => tkSpecialCampaignIdRateMap = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("totalFee")]
        public double TotalFee { get => totalFee; set => totalFee = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("totalNum")]
        public long TotalNum { get => totalNum; set => totalNum = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("umpBonus")]
        public object UmpBonus { get => umpBonus; set => umpBonus = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("userType")]
        public long UserType { get => userType; set => userType = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("zkPrice")]
        public double ZkPrice { get => zkPrice; set => zkPrice = value; }
    }

    /// <summary>
    /// Paging figures as sent; none is derived from another here. For example, Items 95 with
    /// ItemsPerPage 20 is stored as given even if Pages does not read 5, because no member computes
    /// or checks it.
    /// </summary>
    public class Paginator
    {
        private long beginIndex;
        private long endIndex;
        private long firstPage;
        private long items;
        private long itemsPerPage;
        private long lastPage;
        private long length;
        private long nextPage;
        private long offset;
        private long page;
        private long pages;
        private long previousPage;
        [Newtonsoft.Json.JsonPropertyAttribute("beginIndex")]
        public long BeginIndex { get => beginIndex; set => beginIndex = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("endIndex")]
        public long EndIndex { get => endIndex; set => endIndex = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("firstPage")]
        public long FirstPage { get => firstPage; set => firstPage = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("items")]
        public long Items { get => items; set => items = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("itemsPerPage")]
        public long ItemsPerPage { get => itemsPerPage; set => itemsPerPage = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("lastPage")]
        public long LastPage { get => lastPage; set => lastPage = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("length")]
        public long Length { get => length; set => length = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("nextPage")]
        public long NextPage { get => nextPage; set => nextPage = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("offset")]
        public long Offset { get => offset; set => offset = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("page")]
        public long Page { get => page; set => page = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("pages")]
        public long Pages { get => pages; set => pages = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("previousPage")]
        public long PreviousPage { get => previousPage; set => previousPage = value; }
        /// <summary>
        /// Same empty-array default as Data.PageList: a missing "slider" gives an empty array, and
        /// an explicit null gives null. Each element must be a JSON number that fits a long.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("slider")]
        public long[] Slider = new long[0];
    }

    /// <summary>
    /// Root of the reply graph: no other nested class refers to Qqhd, and it reaches all the others
    /// through Data and Info. For the input {"ok": true, "data": {"pageList": []}} it yields Ok
    /// true, a Data with an empty PageList and null Condition, Head and Paginator, and a null Info.
    /// </summary>
    public class Qqhd
    {
        private Data data;
        private Info info;
        /// <summary>
        /// Untyped; holds whatever the reply puts under "invalidKey", or null when the key is
        /// absent.
        /// </summary>
        private object invalidKey;
        /// <summary>
        /// The top-level Ok and Info.Ok are read from different keys in different objects and may
        /// disagree; nothing here reconciles them.
        /// </summary>
        private bool ok;
        [Newtonsoft.Json.JsonPropertyAttribute("data")]
        public Data Data { get => data; set => data = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("info")]
        public Info Info { get => info; set => info = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("invalidKey")]
        public object InvalidKey { get => invalidKey; set => invalidKey = value; }
        [Newtonsoft.Json.JsonPropertyAttribute("ok")]
        public bool Ok { get => ok; set => ok = value; }
    }
}
}
