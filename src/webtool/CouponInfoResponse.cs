/*
 * Defines the classes Newtonsoft.Json maps a coupon lookup response onto. Coupon is the root, with
 * a message, a success flag and a Result. Result holds the coupon and shop figures plus a single
 * Item describing the goods. Each JsonProperty fixes the JSON key, so the C# names can change
 * without breaking parsing.
 */
namespace BRARITIA.webtool
{
	using Newtonsoft.Json;

	public class CouponInfoResponse
	{
		public class Coupon
		{	
			[JsonProperty("message")]
			public string Message { get; set; }

			[JsonProperty("result")]
			public Result Result { get; set; }

			[JsonProperty("success")]
			public bool Success { get; set; }
		}
		
		public class Item
		{
			[JsonProperty("biz30Day")]
			public long Biz30Day { get; set; }

			[JsonProperty("clickUrl")]
			public string ClickUrl { get; set; }

			/// <summary>
			/// Prices are doubles, so decimal amounts are held as binary floating point.
			/// </summary>
			[JsonProperty("discountPrice")]
			public double DiscountPrice { get; set; }

			[JsonProperty("picUrl")]
			public string PicUrl { get; set; }

			/// <summary>
			/// PostFree and Tmall are strings, not bools, so the response text is kept as given and
			/// callers must compare it themselves.
			/// </summary>
			[JsonProperty("postFree")]
			public string PostFree { get; set; }

			[JsonProperty("reservePrice")]
			public double ReservePrice { get; set; }

			[JsonProperty("title")]
			public string Title { get; set; }

			[JsonProperty("tmall")]
			public string Tmall { get; set; }
		}
		
		public class Result
		{
			[JsonProperty("amount")]
			public double Amount { get; set; }

			[JsonProperty("item")]
			public Item Item { get; set; }

			[JsonProperty("retStatus")]
			public long RetStatus { get; set; }

			[JsonProperty("shopLogo")]
			public string ShopLogo { get; set; }

			[JsonProperty("shopName")]
			public string ShopName { get; set; }

			[JsonProperty("startFee")]
			public double StartFee { get; set; }

			[JsonProperty("supplierId")]
			public long SupplierId { get; set; }

			[JsonProperty("templateCode")]
			public long TemplateCode { get; set; }
		}
	}
}
