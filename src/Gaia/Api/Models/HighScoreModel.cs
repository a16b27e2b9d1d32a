namespace Gaia.Api.Models {
	/// <summary>
	/// One entry of the online highscore table.
	/// </summary>
	public class HighScoreModel : IHighScoreModel {
		public int? Id { get; set; }
		public string Username { get; set; }
		public int Score { get; set; }
		public string Device { get; set; }
	}
}
