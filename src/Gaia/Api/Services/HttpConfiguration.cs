using System;

namespace Gaia.Api.Services {
	/// <summary>
	/// Plain holder of the settings for one HTTP request.
	/// </summary>
	public class HttpConfiguration : IHttpConfiguration {
		public Uri Uri { get; set; }
		public string Method { get; set; }
		public string UserAgent { get; set; }
		public string ContentType { get; set; }
		public int ContentLength { get; set; }
		public string Cookie { get; set; }
	}
}
