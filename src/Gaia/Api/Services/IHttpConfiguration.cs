/*
 * Declares HTTP request settings: Uri, method, user agent, content type, content length and
 * cookie.
 */
using System;

namespace Gaia.Api.Services {
	public interface IHttpConfiguration {
		Uri Uri { get; set; }
		string Method { get; set; }
		string UserAgent { get; set; }
		string ContentType { get; set; }
		int ContentLength { get; set; }
		string Cookie { get; set; }
	}
}
