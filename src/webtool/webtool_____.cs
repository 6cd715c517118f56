using System;
using System.Data.SQLite;
using System.Windows.Forms;

using System.Web;

using Newtonsoft.Json;


using System.Drawing.Imaging;
using ThoughtWorks.QRCode.Codec;
using System.Net.NetworkInformation;

using BRARITIA;


namespace BRARITIA.webtool
{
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

  
    public class RefererInfo
    {
        /// <summary>
        /// Both fields start as empty strings, not null, until assigned.
        /// </summary>
        public string ResData = string.Empty;
        public string Url = string.Empty;
    }

    [Serializable]
    public class MyParameInfo
    {
        public string Name = string.Empty;
        public string Value = string.Empty;
    }

}
