/*
 * Wraps one shared HttpClient to send a GET with a query string, a URL-encoded form POST or a
 * multipart POST, and reads each reply body as text. All three build an HttpRequestMessage and
 * pass it to Send, which blocks on the synchronous HttpClient.Send. One charset name both encodes
 * the parameters and decodes the reply, so it must be a name that Encoding.GetEncoding accepts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;

namespace ScsSDK.Utils
{
    /// <summary>
    /// Sends GET, form and multipart requests and gives back the reply body as text; null text
    /// values and null files are left out.
    /// </summary>
    public class WebUtils
    {
        /// <summary>
        /// Static, so every WebUtils instance shares this one client and its connection pool.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        public string DoGet(string url, IDictionary<string, string> parameters, string charset)
        {
            if (parameters != null && parameters.Count > 0)
            {
                url += (url.Contains("?") ? "&" : "?") + BuildQuery(parameters, charset);
            }
            return Send(new HttpRequestMessage(HttpMethod.Get, url), charset);
        }

        public string DoPost(string url, IDictionary<string, string> parameters, string charset)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = new StringContent(BuildQuery(parameters, charset), Encoding.GetEncoding(charset), "application/x-www-form-urlencoded");
            return Send(request, charset);
        }

        public string DoPost(string url, IDictionary<string, string> textParams, IDictionary<string, FileItem> fileParams, string charset)
        {
            Encoding encoding = Encoding.GetEncoding(charset);
            var content = new MultipartFormDataContent();
            // Neither dictionary may be null, since both are enumerated directly; only their null
            // values are skipped.
            foreach (var param in textParams.Where(p => p.Value != null))
            {
                content.Add(new StringContent(param.Value, encoding), param.Key);
            }
            foreach (var param in fileParams.Where(p => p.Value != null))
            {
                var file = new ByteArrayContent(param.Value.GetContent());
                // MediaTypeHeaderValue.Parse throws a FormatException when the item's MIME type
                // string is not a valid media type.
                file.Headers.ContentType = MediaTypeHeaderValue.Parse(param.Value.GetMimeType());
                content.Add(file, param.Key, param.Value.GetFileName());
            }
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = content;
            return Send(request, charset);
        }

        private static string BuildQuery(IDictionary<string, string> parameters, string charset)
        {
            Encoding encoding = Encoding.GetEncoding(charset);
            return string.Join("&", parameters
                .Where(p => p.Value != null)
                .Select(p => HttpUtility.UrlEncode(p.Key, encoding) + "=" + HttpUtility.UrlEncode(p.Value, encoding)));
        }

        private static string Send(HttpRequestMessage request, string charset)
        {
            // The status code is not checked, so the body of an error reply is returned like any
            // other.
            using (HttpResponseMessage response = client.Send(request))
            using (var reader = new StreamReader(response.Content.ReadAsStream(), Encoding.GetEncoding(charset)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
