/*
 * Every request goes through Send. Get and GetBytes send no body, and Post form-encodes a
 * dictionary. Send attaches the cookie store to each request and reads the whole answer body into
 * a byte array.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Galrinia.Train.Common.Http
{
    /// <summary>
    /// GET and POST over one CookieContainer, so that every call made through it shares the
    /// service's session. Answers are read as UTF-8.
    /// </summary>
    public class HttpClient
    {
        /// <summary>
        /// Several clients built on the same container share each other's cookies.
        /// </summary>
        private readonly CookieContainer cookies;

        public HttpClient() : this(new CookieContainer())
        {
        }

        public HttpClient(CookieContainer cookies)
        {
            this.cookies = cookies;
        }

        public string Get(string url)
        {
            return Encoding.UTF8.GetString(GetBytes(url));
        }

        public byte[] GetBytes(string url)
        {
            return Send(url, null);
        }

        /// <summary>
        /// Posts the values URL-encoded as a form.
        /// </summary>
        public string Post(string url, IDictionary<string, string> values)
        {
            // Each pair becomes key=value with both sides escaped, and a null value is sent as
            // empty: {a: "x y", b: null} gives "a=x+y&b=". An empty dictionary still makes a POST
            // with an empty body.
            string form = string.Join("&", values.Select(v => WebUtility.UrlEncode(v.Key) + "=" + WebUtility.UrlEncode(v.Value ?? string.Empty)));
            return Encoding.UTF8.GetString(Send(url, Encoding.UTF8.GetBytes(form)));
        }

        private byte[] Send(string url, byte[] form)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            // A null form means a GET, with the method left at its default.
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                // The length is set before the request stream is opened, which HttpWebRequest
                // requires.
                request.ContentLength = form.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(form, 0, form.Length);
                }
            }
            using (WebResponse response = request.GetResponse())
            using (MemoryStream answer = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(answer);
                return answer.ToArray();
            }
        }
    }
}
