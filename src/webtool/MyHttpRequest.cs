/*
 * Does the program's HTTP calls. Send builds an HttpWebRequest from the public fields Method,
 * PostData and ParameInfoList, which stay set between calls until SetDefault. HttpRequest and
 * HttpRequestImg turn the response into text or an image, and any exception into an empty string
 * or null. A MyCookieContainer passed in records the site of each request, because a
 * CookieContainer only hands out cookies for a given URI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;

namespace BRARITIA.webtool
{
    /// <summary>
    /// The Alimama session cookies (MainForm.AliCookie). It remembers the sites it was sent to, so
    /// that a cookie can be read back by name.
    /// </summary>
    public class MyCookieContainer : CookieContainer
    {
        private readonly List<Uri> sites = new List<Uri>();

        public void AddSite(Uri uri)
        {
            Uri site = new Uri(uri.GetLeftPart(UriPartial.Authority));
            lock (sites)
            {
                if (!sites.Contains(site))
                {
                    sites.Add(site);
                }
            }
        }

        public string GetCookieValue(string name)
        {
            lock (sites)
            {
                // Sites are searched in the order they were first sent to; the first one holding
                // the name wins.
                foreach (Uri site in sites)
                {
                    Cookie cookie = GetCookies(site)[name];
                    if (cookie != null)
                    {
                        return cookie.Value;
                    }
                }
            }
            // Empty both when no site holds the cookie and when the cookie's value is empty.
            return string.Empty;
        }
    }

    /// <summary>
    /// HTTP client of the program. A request never throws: a failed one gives an empty body.
    /// </summary>
    public class MyHttpRequest
    {
        public string Method = "GET";

        public byte[] PostData;

        public List<MyParameInfo> ParameInfoList = new List<MyParameInfo>();

        public void SetDefault()
        {
            Method = "GET";
            PostData = null;
            ParameInfoList.Clear();
        }

        private HttpWebResponse Send(string url, MyCookieContainer cookie)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = Method;
            // 15000 ms, for the response and for the request stream.
            request.Timeout = 15000;
            foreach (MyParameInfo parame in ParameInfoList)
            {
                // Headers that HttpWebRequest reserves for its own properties throw here, and
                // HttpRequest turns that into an empty body.
                request.Headers[parame.Name] = parame.Value;
            }
            if (cookie != null)
            {
                // Registered before the call, so cookies this response sets can later be read back
                // by GetCookieValue.
                cookie.AddSite(request.RequestUri);
                request.CookieContainer = cookie;
            }
            if (PostData != null)
            {
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = PostData.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(PostData, 0, PostData.Length);
                }
            }
            // An error status throws a WebException, which also ends in the caller's catch.
            return (HttpWebResponse)request.GetResponse();
        }

        public string HttpRequest(string url, MyCookieContainer cookie)
        {
            try
            {
                using (HttpWebResponse response = Send(url, cookie))
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    // The body is decoded as UTF-8, whatever charset the reply names.
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public Image HttpRequestImg(string url, MyCookieContainer cookie)
        {
            try
            {
                using (HttpWebResponse response = Send(url, cookie))
                using (Stream stream = response.GetResponseStream())
                {
                    // Image.FromStream needs its stream for the image's whole life, so the bytes
                    // are copied into a MemoryStream that is left open.
                    MemoryStream memory = new MemoryStream();
                    stream.CopyTo(memory);
                    return Image.FromStream(memory);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
