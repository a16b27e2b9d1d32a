/*
 * Drives StartScreen through Host clicks and key presses, then checks what is drawn, what is
 * logged and what PlayerPrefs holds. Open gives the lit-indicator slot its own texture so upgrade
 * levels can be counted by reference. SceneTest's invariant culture fixes number formats such as
 * "1,234".
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The start screen as the engine runs it.
public class StartScreenTests : SceneTest {
	/// <summary>
	/// A separate instance, so counting draws of this texture counts lit upgrade lights.
	/// </summary>
	readonly Texture lit = new Texture2D(1, 1);

	StartScreen Open() {
		Texture blank = new Texture2D(1, 1);
		StartScreen s = Make<StartScreen>();
		s.splash = s.bg = s.lightOff = blank;
		s.lightOn = lit;
		// One storyboard page, so Start shows "Story".
		s.storyBoards = new[] { blank };
		s.storyStrings = new[] { "Story" };
		Host.Frame(2);
		return s;
	}

	static void Click(string label) {
		Assert.True(Host.Click(label), label);
		Host.Frame(2);
	}

	[Fact]
	public void MainMenuOpensAndClosesItsPanelsAndQuits() {
		PlayerPrefs.SetInt("Money", 1234);
		PlayerPrefs.SetInt("playerScore", 99);
		Open();
		Assert.True(Host.Shows("Money: 1,234") && Host.Shows("Highscore: 99"));
		Click("Play");
		Assert.True(Host.Shows("Start") && Host.Shows("Upgrades") && Host.Shows("Highscores"));
		Click("Play");
		Assert.False(Host.Shows("Start"));
		Click("Credits");
		Assert.True(Host.Shows("Victor Stone"));
		Click("Credits");
		Assert.False(Host.Shows("Victor Stone"));
		Click("Visit Site");
		Assert.Contains("OpenURL http://game-site.example/", Host.Log);
		Click("QUIT");
		Assert.True(Host.QuitRequested);
		// The flag is cleared so the escape key can be shown to quit on its own.
		Host.QuitRequested = false;
		Host.PressKey("escape");
		Host.Frame();
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void StartShowsTheStoryboardAndItsButtonLoadsLevelOne() {
		Open();
		Click("Play");
		Click("Start");
		Assert.True(Host.Shows("Story") && Host.Shows("Money: 0"));
		Assert.False(Host.Shows("Play"));
		// The storyboard button has an empty label.
		Assert.True(Host.Click(""));
		Host.Frame();
		Assert.True(Host.Shows("LOADING..."));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void UpgradeNeedsMoreMoneyThanThePriceAndSavesBoth() {
		PlayerPrefs.SetInt("Money", 75000);
		PlayerPrefs.SetInt("UpgradeArmor", 5);
		StartScreen s = Open();
		Click("Play");
		Click("Upgrades");
		// An armor level of 5 lights five indicators and shows "Max".
		Assert.Equal(5, Host.Drawn.Count(r => r.Texture == lit));
		Assert.True(Host.Shows("Max"));
		// The Power row's price button.
		for (int i = 0; i < 2; i++) {
			// This screen position is the Power row's price button, clicked twice.
			Host.Click(806, 165);
			Host.Frame(2);
		}
		// The second price, 50,000, is not below the 50,000 left.
		Assert.Equal(50000, PlayerPrefs.GetInt("Money"));
		Assert.Equal(1, PlayerPrefs.GetInt("UpgradePower"));
		// Power level 1 adds one lit light to the five from armor.
		Assert.Equal(6, Host.Drawn.Count(r => r.Texture == lit));
		Assert.True(Host.Shows("50,000"));
	}
}
