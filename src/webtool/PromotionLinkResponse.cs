/*
 * Defines the shape of a JSON reply to a promotion link request, read with Newtonsoft.Json.
 * GetAuctionCode is the top-level object: it carries an ok flag and an invalid key, an Info part
 * with a message, and a Data part with the generated links and tokens. The outer class has no
 * members of its own and only groups the nested types.
 */
using Newtonsoft.Json;
using System;

namespace BRARITIA.webtool
{
    public class PromotionLinkResponse
    {
        // Method: PromotionLinkResponse 构造函数
        public PromotionLinkResponse()
        {
        }

        // Class: Data类
        public class Data
        {
            /// <summary>
            /// JsonProperty pins each property to its exact JSON key, so renaming the C# property
            /// does not change which key is read.
            /// </summary>
            [JsonProperty("clickUrl")]
            public string ClickUrl { get; set; }

            /// <summary>
            /// This property keeps a lower-case C# name, and the attribute still maps it to its
            /// key.
            /// </summary>
            [JsonProperty("couponLink")]
            public string couponLink { get; set; }

            [JsonProperty("couponLinkTaoToken")]
            public string CouponLinkTaoToken { get; set; }

            [JsonProperty("qrCodeUrl")]
            public string QrCodeUrl { get; set; }

            [JsonProperty("shortLinkUrl")]
            public string ShortLinkUrl { get; set; }

            [JsonProperty("taoToken")]
            public string TaoToken { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }
        }

        // Class: GetAuctionCode类
        public class GetAuctionCode
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// InvalidKey and Message are typed object, so any JSON value is kept without typed
            /// conversion, and callers must check its runtime type.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            /// <summary>
            /// The top-level ok and Info.Ok come from separate keys and are read independently of
            /// each other.
            /// </summary>
            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        // Class: Info类
        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }
    }
}
