/*
 * Declares converting login and high-score models into strings.
 */
using Gaia.Api.Models;

namespace Gaia.Api.Services {
	public interface ISerializationService {
		string SerializeLoginModel(ILoginModel model);
		string SerializeHighScoreModel(IHighScoreModel model);
	}
}
