using System.Text.Json;
using Gaia.Api.Models;

namespace Gaia.Api.Services {
	/// <summary>
	/// Turns models into JSON. Each model is written through its interface, so the property
	/// names are exactly the interface's.
	/// </summary>
	public class SerializationService : ISerializationService {
		public string SerializeLoginModel(ILoginModel model) {
			return JsonSerializer.Serialize(model, typeof(ILoginModel));
		}

		public string SerializeHighScoreModel(IHighScoreModel model) {
			return JsonSerializer.Serialize(model, typeof(IHighScoreModel));
		}
	}
}
