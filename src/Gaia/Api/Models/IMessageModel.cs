/*
 * Declares a message model exposing one settable Text string property.
 */
namespace Gaia.Api.Models {
	public interface IMessageModel {
		string Text { get; set; }
	}
}
