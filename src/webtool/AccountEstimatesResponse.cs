/*
 * Describes the JSON of an account earnings reply for Newtonsoft.Json: Estimates is the root,
 * carrying an ok flag, an Info status block and a Data block of totals.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
	public class AccountEstimatesResponse
	{
		public class Data
		{
			/// <summary>
			/// Totals start at 0.0, so a field missing from the JSON reads as zero rather than
			/// failing.
			/// </summary>
			[JsonProperty("curMonthTotal")]
			public double CurMonthTotal = 0.0;

			[JsonProperty("lastMonthTotal")]
			public double LastMonthTotal = 0.0;

			[JsonProperty("yesterdayTotal")]
			public double YesterdayTotal = 0.0;

			private double drawEnable;

			private string isbound;

			[JsonProperty("drawEnable")]
			public double DrawEnable
			{
				get
				{
					return drawEnable;
				}
				set
				{
					drawEnable = value;
				}
			}

			/// <summary>
			/// Kept as a string, so the value is stored as received with no parsing.
			/// </summary>
			[JsonProperty("isbound")]
			public string Isbound
			{
				get
				{
					return isbound;
				}
				set
				{
					isbound = value;
				}
			}
		}

		public class Estimates
		{
			private Data data;

			private Info info;

			/// <summary>
			/// Typed as object, so any JSON shape under invalidKey deserializes without error.
			/// </summary>
			private object invalidKey;

			private bool ok;

			[JsonProperty("data")]
			public Data Data
			{
				get
				{
					return data;
				}
				set
				{
					data = value;
				}
			}

			[JsonProperty("info")]
			public Info Info
			{
				get
				{
					return info;
				}
				set
				{
					info = value;
				}
			}

			[JsonProperty("invalidKey")]
			public object InvalidKey
			{
				get
				{
					return invalidKey;
				}
				set
				{
					invalidKey = value;
				}
			}

			[JsonProperty("ok")]
			public bool Ok
			{
				get
				{
					return ok;
				}
				set
				{
					ok = value;
				}
			}
		}

		public class Info
		{
			private object message;

			private bool ok;

			[JsonProperty("message")]
			public object Message
			{
				get
				{
					return message;
				}
				set
				{
					message = value;
				}
			}

			[JsonProperty("ok")]
			public bool Ok
			{
				get
				{
					return ok;
				}
				set
				{
					ok = value;
				}
			}
		}
	}
}
