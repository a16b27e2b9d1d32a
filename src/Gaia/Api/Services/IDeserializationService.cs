/*
 * Declares turning error response text into a model that holds text.
 */
using Gaia.Api.Models;

namespace Gaia.Api.Services {
	public interface IDeserializationService {
		IGenericTextMessageHolderModel DeserializeError(string errorContent);
	}
}
