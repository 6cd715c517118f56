/*
 * Plain data classes that Newtonsoft.Json maps to and from a JSON document, using each member's
 * JsonProperty name as the key. Display sits at the top and holds a Box, a code, a Data, and the
 * pattern and templet strings. Data holds an array of Item objects and a Style. Each Item carries
 * flat numeric and string values plus a nested DsImg. None of the classes has logic, so a key
 * missing from the JSON leaves its member at its initializer or its type's default.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// Holds no members of its own and only groups the nested types, so callers deserialize to one
    /// of them, such as Display, and not to this class.
    /// </summary>
    public class DisplayItemsResponse
    {
        /// <summary>
        /// Both sides are long, so a missing key reads as 0, not null.
        /// </summary>
        public class Box
        {
            private long _height;
            private long _width;

            [JsonProperty("height")]
            public long Height { get => _height; set => _height = value; }

            [JsonProperty("width")]
            public long Width { get => _width; set => _width = value; }
        }

        /// <summary>
        /// The private field behind Style has no attribute, so only the public Style property is
        /// mapped to the style key.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Starts as an empty array, so a response with no items key gives a zero-length array
            /// that can be looped over without a null check.
            /// </summary>
            [JsonProperty("items")]
            public Item[] Items = { };

            private Style _style;

            [JsonProperty("style")]
            public Style Style { get => _style; set => _style = value; }
        }

        /// <summary>
        /// The top of the nesting, reaching Box, Data, Item and Style through its properties.
        /// </summary>
        public class Display
        {
            private Box _box;
            private long _code;
            private Data _data;
            private string _pattern;
            private string _templet;

            [JsonProperty("box")]
            public Box Box { get => _box; set => _box = value; }

            /// <summary>
            /// A long defaults to 0, so an absent code key cannot be told apart from an explicit 0.
            /// </summary>
            [JsonProperty("code")]
            public long Code { get => _code; set => _code = value; }

            [JsonProperty("data")]
            public Data Data { get => _data; set => _data = value; }

            [JsonProperty("pattern")]
            public string Pattern { get => _pattern; set => _pattern = value; }

            [JsonProperty("templet")]
            public string Templet { get => _templet; set => _templet = value; }
        }

        /// <summary>
        /// Src starts empty, so a missing src key yields an empty string.
        /// </summary>
        public class DsImg
        {
            [JsonProperty("src")]
            public string Src = string.Empty;
        }

        /// <summary>
        /// Mixes public fields and properties over private fields; Newtonsoft maps both kinds
        /// because each public one has a JsonProperty name.
        /// </summary>
        public class Item
        {
            private long _dsCust;

            /// <summary>
            /// Read as a double, so a price such as 19.9 keeps its fraction, and a missing key
            /// leaves 0.
            /// </summary>
            [JsonProperty("ds_discount_price")]
            public double DsDiscountPrice = 0;

            private double _dsDiscountRate;

            private long _dsExchange7;

            private long _dsGenuine;

            /// <summary>
            /// Created up front, so DsImg.Src can be read without a null check when ds_img is
            /// absent.
            /// </summary>
            [JsonProperty("ds_img")]
            public DsImg DsImg = new DsImg();

            private long _dsIstmall;

            private string _dsItemClick;

            private string _dsNick;

            private long _dsNid;

            private long _dsPost24;

            private double _dsPostfee;

            private string _dsProvcity;

            private long _dsRank;

            private double _dsReservePrice;

            private long _dsSell;

            private long _dsShipping;

            private string _dsShopClick;

            private string _dsShopname;

            private long _dsTaoke;

            private double _dsTaokeTotalcommi;

            /// <summary>
            /// Starts empty, so a missing ds_title gives an empty string, unlike the unset string
            /// properties below, which stay null.
            /// </summary>
            [JsonProperty("ds_title")]
            public string DsTitle = string.Empty;

            private long _dsTotalsales;

            private long _dsUserId;

            [JsonProperty("ds_cust")]
            public long DsCust { get => _dsCust; set => _dsCust = value; }
            [JsonProperty("ds_discount_rate")]
            public double DsDiscountRate { get => _dsDiscountRate; set => _dsDiscountRate = value; }
            [JsonProperty("ds_exchange7")]
            public long DsExchange7 { get => _dsExchange7; set => _dsExchange7 = value; }
            [JsonProperty("ds_genuine")]
            public long DsGenuine { get => _dsGenuine; set => _dsGenuine = value; }
            [JsonProperty("ds_istmall")]
            public long DsIstmall { get => _dsIstmall; set => _dsIstmall = value; }
            [JsonProperty("ds_item_click")]
            public string DsItemClick { get => _dsItemClick; set => _dsItemClick = value; }
            [JsonProperty("ds_nick")]
            public string DsNick { get => _dsNick; set => _dsNick = value; }
            [JsonProperty("ds_nid")]
            public long DsNid { get => _dsNid; set => _dsNid = value; }
            [JsonProperty("ds_post24")]
            public long DsPost24 { get => _dsPost24; set => _dsPost24 = value; }
            [JsonProperty("ds_postfee")]
            public double DsPostfee { get => _dsPostfee; set => _dsPostfee = value; }
            [JsonProperty("ds_provcity")]
            public string DsProvcity { get => _dsProvcity; set => _dsProvcity = value; }
            [JsonProperty("ds_rank")]
            public long DsRank { get => _dsRank; set => _dsRank = value; }
            [JsonProperty("ds_reserve_price")]
            public double DsReservePrice { get => _dsReservePrice; set => _dsReservePrice = value; }
            [JsonProperty("ds_sell")]
            public long DsSell { get => _dsSell; set => _dsSell = value; }
            [JsonProperty("ds_shipping")]
            public long DsShipping { get => _dsShipping; set => _dsShipping = value; }
            [JsonProperty("ds_shop_click")]
            public string DsShopClick { get => _dsShopClick; set => _dsShopClick = value; }
            [JsonProperty("ds_shopname")]
            public string DsShopname { get => _dsShopname; set => _dsShopname = value; }
            [JsonProperty("ds_taoke")]
            public long DsTaoke { get => _dsTaoke; set => _dsTaoke = value; }
            [JsonProperty("ds_taoke_totalcommi")]
            public double DsTaokeTotalcommi { get => _dsTaokeTotalcommi; set => _dsTaokeTotalcommi = value; }
            [JsonProperty("ds_totalsales")]
            public long DsTotalsales { get => _dsTotalsales; set => _dsTotalsales = value; }
            [JsonProperty("ds_user_id")]
            public long DsUserId { get => _dsUserId; set => _dsUserId = value; }
        }

        /// <summary>
        /// Has no members, so every key inside the style object is dropped on deserialization, and
        /// serializing writes an empty object.
        /// </summary>
        public class Style
        {
        }
    }
}
