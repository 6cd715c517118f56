/*
 * Defines the Newtonsoft.Json binding types for a promotion-effect response, with
 * GetPromotionEffectByProduct as the root. Its data key fills a Data record holding violation
 * flags, a numeric dataType and an array of ResultList rows, and its info key fills this file's
 * own Info type. Each ResultList row mixes metric fields with paging fields such as startRow,
 * toPage and totalPage, all stored as delivered with no checks or derived values. A key missing
 * from the JSON leaves its member at the type default: 0, false or null.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
   public class PromotionEffectResponse
    {
        /// <summary>
        /// Payload of the response; ResultList stays null when the resultList key is absent, so
        /// callers need a null check before iterating it.
        /// </summary>
        public class Data
        {
            private long dataType;

            [Newtonsoft.Json.JsonPropertyAttribute("dataType")]
            public long DataType
            {
                get => dataType;
                set => dataType = value;
            }

            /// <summary>
            /// HaveViolation and HaveViolationNeedMaterial are independent flags; nothing here
            /// derives one from the other or from the contents of ResultList.
            /// </summary>
            private bool haveViolation;

            [Newtonsoft.Json.JsonPropertyAttribute("haveViolation")]
            public bool HaveViolation
            {
                get => haveViolation;
                set => haveViolation = value;
            }

            private bool haveViolationNeedMaterial;

            [Newtonsoft.Json.JsonPropertyAttribute("haveViolationNeedMaterial")]
            public bool HaveViolationNeedMaterial
            {
                get => haveViolationNeedMaterial;
                set => haveViolationNeedMaterial = value;
            }

            private ResultList[] resultList;

            [Newtonsoft.Json.JsonPropertyAttribute("resultList")]
            public ResultList[] ResultList
            {
                get => resultList;
                set => resultList = value;
            }
        }
        public class GetPromotionEffectByProduct
        {
            /// <summary>
            /// Inside this class the nested type Data and the property Data share a name; the type
            /// reference resolves to PromotionEffectResponse.Data, not AdzoneCreateResponse.Data.
            /// </summary>
            private Data data;

            [Newtonsoft.Json.JsonPropertyAttribute("data")]
            public Data Data
            {
                get => data;
                set => data = value;
            }

            private Info info;

            [Newtonsoft.Json.JsonPropertyAttribute("info")]
            public Info Info
            {
                get => info;
                set => info = value;
            }

            /// <summary>
            /// Typed object, so Newtonsoft.Json keeps whatever arrives: a primitive becomes a boxed
            /// value, and an object or array becomes a JObject or JArray.
            /// </summary>
            private object invalidKey;

            [Newtonsoft.Json.JsonPropertyAttribute("invalidKey")]
            public object InvalidKey
            {
                get => invalidKey;
                set => invalidKey = value;
            }

            /// <summary>
            /// Separate from Info.Ok; the two flags are bound independently, and a caller must
            /// choose which one decides success.
            /// </summary>
            private bool ok;

            [Newtonsoft.Json.JsonPropertyAttribute("ok")]
            public bool Ok
            {
                get => ok;
                set => ok = value;
            }
        }

        /// <summary>
        /// Same shape as AdzoneCreateResponse.Info but a separate type, so the two are not interchangeable.
        /// </summary>
        public class Info
        {
            private object message;

            [Newtonsoft.Json.JsonPropertyAttribute("message")]
            public object Message
            {
                get => message;
                set => message = value;
            }

            private bool ok;

            [Newtonsoft.Json.JsonPropertyAttribute("ok")]
            public bool Ok
            {
                get => ok;
                set => ok = value;
            }
        }

        /// <summary>
        /// One row of the result array; the paging members are repeated on every row rather than
        /// held once on Data.
        /// </summary>
        public class ResultList
        {
            /// <summary>
            /// Typed object, while AlipayNum is long and AlipayRec is double, so reading the amount
            /// needs a type test because its runtime type follows the JSON token.
            /// </summary>
            private object alipayAmt;

            [Newtonsoft.Json.JsonPropertyAttribute("alipayAmt")]
            public object AlipayAmt
            {
                get => alipayAmt;
                set => alipayAmt = value;
            }

            private long alipayNum;

            [Newtonsoft.Json.JsonPropertyAttribute("alipayNum")]
            public long AlipayNum
            {
                get => alipayNum;
                set => alipayNum = value;
            }

            private double alipayRec;

            [Newtonsoft.Json.JsonPropertyAttribute("alipayRec")]
            public double AlipayRec
            {
                get => alipayRec;
                set => alipayRec = value;
            }

            /// <summary>
            /// StartRow, EndRow and the page fields are stored as sent; nothing here checks that
            /// StartRow is not above EndRow or that NextPage and PreviousPage stay within
            /// TotalPage.
            /// </summary>
            private long endRow;

            [Newtonsoft.Json.JsonPropertyAttribute("endRow")]
            public long EndRow
            {
                get => endRow;
                set => endRow = value;
            }

            private bool firstPage;

            [Newtonsoft.Json.JsonPropertyAttribute("firstPage")]
            public bool FirstPage
            {
                get => firstPage;
                set => firstPage = value;
            }

            private object id;

            [Newtonsoft.Json.JsonPropertyAttribute("id")]
            public object Id
            {
                get => id;
                set => id = value;
            }

            private bool lastPage;

            [Newtonsoft.Json.JsonPropertyAttribute("lastPage")]
            public bool LastPage
            {
                get => lastPage;
                set => lastPage = value;
            }

            private long mixClick;

            [Newtonsoft.Json.JsonPropertyAttribute("mixClick")]
            public long MixClick
            {
                get => mixClick;
                set => mixClick = value;
            }

            private long mixCtr;

            [Newtonsoft.Json.JsonPropertyAttribute("mixCtr")]
            public long MixCtr
            {
                get => mixCtr;
                set => mixCtr = value;
            }

            private long mixEcpm;

            [Newtonsoft.Json.JsonPropertyAttribute("mixEcpm")]
            public long MixEcpm
            {
                get => mixEcpm;
                set => mixEcpm = value;
            }

            /// <summary>
            /// MixPv is object while MixClick is long, so the two counts need different handling
            /// when read.
            /// </summary>
            private object mixPv;

            [Newtonsoft.Json.JsonPropertyAttribute("mixPv")]
            public object MixPv
            {
                get => mixPv;
                set => mixPv = value;
            }

            private long nextPage;

            [Newtonsoft.Json.JsonPropertyAttribute("nextPage")]
            public long NextPage
            {
                get => nextPage;
                set => nextPage = value;
            }

            /// <summary>
            /// OrderStr, Id and PubId are all object; their runtime type follows the JSON token
            /// that was delivered.
            /// </summary>
            private object orderStr;

            [Newtonsoft.Json.JsonPropertyAttribute("orderStr")]
            public object OrderStr
            {
                get => orderStr;
                set => orderStr = value;
            }

            private long perPageSize;

            [Newtonsoft.Json.JsonPropertyAttribute("perPageSize")]
            public long PerPageSize
            {
                get => perPageSize;
                set => perPageSize = value;
            }

            private long previousPage;

            [Newtonsoft.Json.JsonPropertyAttribute("previousPage")]
            public long PreviousPage
            {
                get => previousPage;
                set => previousPage = value;
            }

            /// <summary>
            /// ProductName and ReportUrl are the only string members of the row; a missing key
            /// leaves them null.
            /// </summary>
            private string productName;

            [Newtonsoft.Json.JsonPropertyAttribute("productName")]
            public string ProductName
            {
                get => productName;
                set => productName = value;
            }

            /// <summary>
            /// ProductType and DataType are raw longs; no mapping of their values to named cases
            /// exists here.
            /// </summary>
            private long productType;

            [Newtonsoft.Json.JsonPropertyAttribute("productType")]
            public long ProductType
            {
                get => productType;
                set => productType = value;
            }

            private object pubId;

            [Newtonsoft.Json.JsonPropertyAttribute("pubId")]
            public object PubId
            {
                get => pubId;
                set => pubId = value;
            }

            /// <summary>
            /// Rec and AlipayRec are doubles; a missing key leaves 0, which cannot be told apart
            /// from a real zero.
            /// </summary>
            private double rec;

            [Newtonsoft.Json.JsonPropertyAttribute("rec")]
            public double Rec
            {
                get => rec;
                set => rec = value;
            }

            private string reportUrl;

            [Newtonsoft.Json.JsonPropertyAttribute("reportUrl")]
            public string ReportUrl
            {
                get => reportUrl;
                set => reportUrl = value;
            }

            /// <summary>
            /// With Newtonsoft.Json's default date handling, an ISO-like date string bound to an
            /// object member becomes a DateTime rather than a string, and this applies to
            /// SbeginDate, SendDate and Thedate alike.
            /// </summary>
            private object sbeginDate;

            [Newtonsoft.Json.JsonPropertyAttribute("sbeginDate")]
            public object SbeginDate
            {
                get => sbeginDate;
                set => sbeginDate = value;
            }

            private object sendDate;

            [Newtonsoft.Json.JsonPropertyAttribute("sendDate")]
            public object SendDate
            {
                get => sendDate;
                set => sendDate = value;
            }

            private long startRow;

            [Newtonsoft.Json.JsonPropertyAttribute("startRow")]
            public long StartRow
            {
                get => startRow;
                set => startRow = value;
            }

            private object thedate;

            [Newtonsoft.Json.JsonPropertyAttribute("thedate")]
            public object Thedate
            {
                get => thedate;
                set => thedate = value;
            }

            private long toPage;

            [Newtonsoft.Json.JsonPropertyAttribute("toPage")]
            public long ToPage
            {
                get => toPage;
                set => toPage = value;
            }

            /// <summary>
            /// TotalItem and TotalPage are both taken from the JSON; TotalPage is not computed from
            /// TotalItem and PerPageSize, so nothing here derives 5 from 45 items at 10 per page,
            /// and whatever value arrives is kept.
            /// </summary>
            private long totalItem;

            [Newtonsoft.Json.JsonPropertyAttribute("totalItem")]
            public long TotalItem
            {
                get => totalItem;
                set => totalItem = value;
            }

            private long totalPage;

            [Newtonsoft.Json.JsonPropertyAttribute("totalPage")]
            public long TotalPage
            {
                get => totalPage;
                set => totalPage = value;
            }
        }
    }
}
