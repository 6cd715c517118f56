/*
 * Binds a JSON object with AppID and Type keys through Newtonsoft.Json; a missing key leaves AppID
 * null and Type 0.
 */
using System;

using Newtonsoft.Json;
namespace BRARITIA.webtool
{
    public class AppInfo
    {
        private string appId;

        [Newtonsoft.Json.JsonPropertyAttribute("AppID")]
        public string AppID
        {
            get => appId;
            set => appId = value;
        }

        private long type;

        [Newtonsoft.Json.JsonPropertyAttribute("Type")]
        public long Type
        {
            get => type;
            set => type = value;
        }
    }
}
