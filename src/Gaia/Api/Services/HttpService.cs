using System.IO;
using System.Net;
using System.Text;

namespace Gaia.Api.Services {
	/// <summary>
	/// Sends one request through HttpWebRequest. A failure (no server, an error status) comes out
	/// as the WebException that HttpWebRequest throws.
	/// </summary>
	public class HttpService : IHttpService {
		public HttpWebResponse Request(string body, IHttpConfiguration httpConfigObject) {
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(httpConfigObject.Uri);
			request.Method = httpConfigObject.Method;
			request.UserAgent = httpConfigObject.UserAgent;
			if (!string.IsNullOrEmpty(httpConfigObject.ContentType)) {
				request.ContentType = httpConfigObject.ContentType;
			}
			if (!string.IsNullOrEmpty(httpConfigObject.Cookie)) {
				request.Headers[HttpRequestHeader.Cookie] = httpConfigObject.Cookie;
			}
			if (body != null) {
				// The length comes from the configuration, so it must count the body's UTF-8 bytes.
				byte[] data = Encoding.UTF8.GetBytes(body);
				request.ContentLength = httpConfigObject.ContentLength;
				using (Stream stream = request.GetRequestStream()) {
					stream.Write(data, 0, data.Length);
				}
			}
			return (HttpWebResponse)request.GetResponse();
		}
	}
}
