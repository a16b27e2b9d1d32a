/*
 * Declares a high-score record: optional Id, username, integer score and device string.
 */
namespace Gaia.Api.Models {
	public interface IHighScoreModel {
		int? Id { get; set; }
		string Username { get; set; }
		int Score { get; set; }
		string Device { get; set; }
	}
}
