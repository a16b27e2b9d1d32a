/*
 * Declares high-score lookups, for all scores, per device or by id, plus adding one.
 */
using Gaia.Api.Models;

namespace Gaia.Api.Services {
	public interface IHighScoreService {
		string GetHighScores();
		string GetHighScores(string device);
		string GetHighScore(int? highScoreId);
		string AddHighScore(IHighScoreModel model);
	}
}
