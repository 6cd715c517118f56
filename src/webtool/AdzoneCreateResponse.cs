/*
 * Defines only nested classes that Newtonsoft.Json fills from a response object, with
 * SelfAdzoneCreate as the root type. Its data, info, invalidKey and ok keys map onto the nested
 * Data and Info records and two plain members. The outer class has no members of its own and only
 * scopes these names, so Data and Info here are distinct from types of the same name elsewhere.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
   public class AdzoneCreateResponse
    {
        public class Data
        {
            /// <summary>
            /// A public field rather than a property; Newtonsoft.Json still binds it through the
            /// attribute, and the 0 initializer equals the default that a missing adzoneId key
            /// would leave anyway.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("adzoneId")]
            public long AdzoneId = 0;

            private long siteId;

            [Newtonsoft.Json.JsonPropertyAttribute("siteId")]
            public long SiteId
            {
                get => siteId;
                set => siteId = value;
            }
        }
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
        /// Root of the response; Ok here and Info.Ok are bound independently, and nothing links
        /// them.
        /// </summary>
        public class SelfAdzoneCreate
        {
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
            /// Typed object, so whatever JSON token arrives is kept in its raw runtime form.
            /// </summary>
            private object invalidKey;

            [Newtonsoft.Json.JsonPropertyAttribute("invalidKey")]
            public object InvalidKey
            {
                get => invalidKey;
                set => invalidKey = value;
            }

            private bool ok;

            [Newtonsoft.Json.JsonPropertyAttribute("ok")]
            public bool Ok
            {
                get => ok;
                set => ok = value;
            }
        }
    }
}
