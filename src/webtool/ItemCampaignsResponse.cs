/*
 * Newtonsoft.Json data classes for one response that lists the campaigns offered for an item. Each
 * member is bound to its exact JSON key through JsonProperty, so renaming a C# member does not
 * change which key it reads. GetCommonCampaignByItemId is the root object: its data array holds
 * one Datum per campaign, and info and ok sit beside it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BRARITIA.webtool
{
    public class ItemCampaignsResponse
    {
        public class GetCommonCampaignByItemId
        {
            /// <summary>
            /// A field rather than a property, initialized to an empty array so a response with no
            /// data key leaves zero campaigns instead of null for callers to loop over.
            /// </summary>
            [JsonProperty("data")]
            public Datum[] Data = new Datum[0];

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Typed as object so any JSON value sent under this key is accepted without a fixed
            /// class.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        public class Datum
        {
            /// <summary>
            /// 平均提成比例
            /// </summary>
            [JsonProperty("AvgCommission")]
            public string AvgCommission { get; set; }

            /// <summary>
            /// 后台促销计划的计划ID
            /// </summary>
            [JsonProperty("CampaignID")]
            public long CampaignID { get; set; }

            /// <summary>
            /// 后台促销计划
            /// </summary>
            [JsonProperty("CampaignName")]
            public string CampaignName { get; set; }

            /// <summary>
            /// 参加计划的类型
            /// </summary>
            [JsonProperty("CampaignType")]
            public string CampaignType { get; set; }

            /// <summary>
            /// 返点比例
            /// </summary>
            [JsonProperty("commissionRate")]
            public double CommissionRate { get; set; }

            /// <summary>
            /// Read together with ExistStatus below, which is nullable so that a missing or null
            /// value stays null instead of turning into 0, which is itself a defined status code.
            /// </summary>
            [JsonProperty("Exist")]
            public bool Exist { get; set; }

            /// <summary>
            /// 申请状态（0为待审核，1为推广中，-1为已拒绝，2为失败，3为申请失效。
            /// 如果返回空则未申请入计划），可用于判断状态是否时效。
            /// </summary>
            [JsonProperty("ExistStatus")]
            public long? ExistStatus { get; set; }

            /// <summary>
            /// 计划属性
            /// </summary>
            [JsonProperty("Properties")]
            public string Properties { get; set; }

            /// <summary>
            /// 商家（卖家）ID必返回
            /// </summary>
            [JsonProperty("ShopKeeperID")]
            public long ShopKeeperID { get; set; }
        }

        /// <summary>
        /// Separate type from PaymentDetailsResponse.Info despite the same shape.
        /// </summary>
        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }
    }
}
