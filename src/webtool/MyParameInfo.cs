/*
 * Plain data holders; MyParameInfo is one header name and value that Send writes onto each
 * request.
 */
using System;

namespace BRARITIA.webtool
{
    public class RefererInfo
    {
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
