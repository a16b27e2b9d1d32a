/*
 * Declares a model holding a single readable and writable Text string.
 */
namespace Gaia.Api.Models {
	public interface IGenericTextMessageHolderModel {
		string Text { get; set; }
	}
}
