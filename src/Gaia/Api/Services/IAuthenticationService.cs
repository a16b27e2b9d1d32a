/*
 * Declares authentication that turns a login model into a string result.
 */
using Gaia.Api.Models;

namespace Gaia.Api.Services {
	public interface IAuthenticationService {
		string Authenticate(ILoginModel loginModel);
	}
}
