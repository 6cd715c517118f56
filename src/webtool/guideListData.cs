using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// Same keys as ShopCampaignsResponse.Campaigns, but Data and Info here are not ShopCampaignsResponse's nested types.
    /// </summary>
    public class guideListData
    {
        [JsonProperty("data")]
        public Data Data { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }

        [JsonProperty("invalidKey")]
        public object InvalidKey { get; set; }

        [JsonProperty("ok")]
        public bool Ok { get; set; }
    }

    public class Data
    {
        [JsonProperty("maxSiteNum")]
        public long MaxSiteNum { 
            get; 
            set; 
        }

        /// <summary>
        /// Starts as an empty array, so a reply without "guideList" leaves zero guides rather than
        /// null.
        /// </summary>
        [JsonProperty("guideList")]
        public GuideList[] GuideList = new GuideList[0];
    }
}
