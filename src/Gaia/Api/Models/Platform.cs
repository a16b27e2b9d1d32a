/*
 * Device platforms numbered from one, so zero matches no named member.
 */
namespace Gaia.Api.Models {
	public enum Platform {
		Desktop = 1,
		Tablet = 2,
		Mobile = 3,
	}
}
