/*
 * Binds a counted list of Key/Val string pairs from JSON through Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
namespace BRARITIA.webtool
{
    public class SyncKey
    {
        [Newtonsoft.Json.JsonPropertyAttribute("Count")]
        public long Count
        {
            get => count;
            set => count = value;
        }

        /// <summary>
        /// Starts as an empty array, so an absent List key leaves it non-null; nothing ties its
        /// length to Count.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("List")]
        public List_webwxsync[] List = new List_webwxsync[0];

        private long count;
    }

    [Serializable]
    public class List_webwxsync
    {
        public string Key = string.Empty;

        public string Val = string.Empty;
    }
}
