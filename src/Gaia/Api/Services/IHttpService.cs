/*
 * Declares sending a string body with given settings and returning an HttpWebResponse.
 */
using System.Net;

namespace Gaia.Api.Services {
	public interface IHttpService {
		HttpWebResponse Request(string body, IHttpConfiguration httpConfigObject);
	}
}
