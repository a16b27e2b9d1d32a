/*
 * Declares login credentials as an email and password string pair.
 */
namespace Gaia.Api.Models {
	public interface ILoginModel {
		string Email { get; set; }
		string Password { get; set; }
	}
}
