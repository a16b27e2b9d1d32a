/*
 * Runs the game's title screen with Unity's immediate-mode GUI. Start reads the saved score,
 * difficulty, vibration, money and upgrade levels from PlayerPrefs, then launches a worker thread
 * that fetches the online leaderboard. OnGUI redraws every frame from a set of boolean flags that
 * decide which panel is visible, and the buttons only flip those flags. The worker thread and
 * OnGUI share getHSState, jsonobj and yourRank. The upgrade panel spends money and writes it back
 * to PlayerPrefs at once, and the story board screen starts a coroutine that loads the first game
 * scene.
 */
using UnityEngine;
using System.Collections;
using P31RestKit.Communications;
using System;
using System.Threading;
using System.Collections.Generic;
using Gaia.Api.Services;

using Boomlagoon.JSON;

public class StartScreen : MonoBehaviour {
	/// <summary>
	/// Covers the whole 1280x800 virtual canvas and is filled in Awake. Because OnGUI draws through
	/// a scaling matrix, this rect stretches to fill any real screen size.
	/// </summary>
	Rect r_screen;
	public Texture splash;
	public Texture bg;
	public Texture btn;
	public Texture lightOn;
	public Texture lightOff;
	/// <summary>
	/// storyBoards and storyStrings are both indexed by boardNumToShow, which is drawn from
	/// storyBoards.Length, so storyStrings needs at least as many entries.
	/// </summary>
	public Texture[] storyBoards;
	public string[] storyStrings;

	public GUISkin mySkin;
	public GUISkin optionsSkin;
	public GUISkin upgradesSkin;
	public GUISkin storySkin;
	
	// Don't show these
	[System.NonSerialized]
	public bool options = false;
	[System.NonSerialized]
	public bool gameMenu = false;
	[System.NonSerialized]
	public bool showRank = false;
	[System.NonSerialized]
	public bool upgrades = false;
	[System.NonSerialized]
	public bool levelSelect = false;
	[System.NonSerialized]
	public bool resetScorePopup = false;
	/// <summary>
	/// Switches OnGUI from the menu panels to the full-screen story board. Only the Start button in
	/// the play menu sets it, and this class never clears it.
	/// </summary>
	[System.NonSerialized]
	public bool showBoard = false;

	//Level Settings
	[System.NonSerialized] 
	public int currentDifficulty = 1;
	/// <summary>
	/// Set by the invisible continue button on the story board, so that LOADING... shows until the
	/// scene changes.
	/// </summary>
	public bool loading = false;

	//Options settings
	public int currentVibrate;

	//Upgrades Settings
	public int UpgradePower;
	/// <summary>
	/// Each upgrade level runs from 0 to 5. The upgrade panel lights one lamp per level and refuses
	/// to buy past 5.
	/// </summary>
	public int UpgradeROF;
	public int UpgradeVelocity;
	public int UpgradeCooling;
	public int UpgradeArmor;
	//How About a bit o credit?
	public int money;
	[System.NonSerialized]
	public int yourHighScore;
	/// <summary>
	/// Keeps this value unless the fetched list holds a score at or below yourHighScore, because
	/// the rank loop only assigns on a match.
	/// </summary>
	public int yourRank = 999999;
	public int boardNumToShow;

	//Highscore System
	[System.NonSerialized]
	public string platform = string.Empty;
	/// <summary>
	/// Shared by the leaderboard scroll view and the story text scroll view, so scrolling one
	/// carries over to the other.
	/// </summary>
	public Vector2 scrollPosition;
	/// <summary>
	/// Written by the worker thread and read by OnGUI on the main thread. OnGUI shows no
	/// leaderboard rows until this reaches 2.
	/// </summary>
	public int getHSState;
	
	/// <summary>
	/// Replaced by each Retry click, which drops the reference to the previous thread.
	/// </summary>
	Thread m_Thread;
	
	public JSONObject jsonobj;
	
	public float originalWidth = 1280;  // define here the original resolution
	public float originalHeight = 800; 
	private Vector3 scale;

	/// <summary>
	/// Builds r_screen from the virtual resolution so OnGUI can draw the splash across the whole
	/// scaled canvas.
	/// </summary>
	void Awake() {
		r_screen = new Rect(0, 0, originalWidth, originalHeight);
	}
	
	/// <summary>
	/// Quits on the Escape key, which Unity also reports for the Android back button.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown("escape")) {
			Application.Quit ();
		}
	}

	/// <summary>
	/// WaitForEndOfFrame resumes only after the current frame has rendered, so the frame that shows
	/// LOADING... finishes before LoadLevel switches to scene index 1.
	/// </summary>
	IEnumerator loadALevel() {
		yield return new WaitForEndOfFrame();
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Runs on the worker thread started from Start or the Retry button. getHSState tells OnGUI the
	/// outcome: 1 while fetching, 2 when jsonobj and yourRank are ready, 0 after any failure,
	/// a WebException or an answer that can't be read.
	/// </summary>
	public virtual void getHighscores() {
		
		getHSState = 1;
		try
		{			
			IHighScoreService highscoreService = new HighScoreService();
			// A blocking network call, which is why it runs on a worker thread instead of inside
			// OnGUI.
			string results = highscoreService.GetHighScores(platform);
			
			// Wrap the returned array in an object so it can be parsed
			jsonobj = JSONObject.Parse("{\"HighScores\":" + results + "}");
			
			int i;
			
			// The rank is the 1-based position of the first entry whose score is at or below
			// yourHighScore. For example, with scores 900, 500, 300 and yourHighScore 500, the
			// match is at i = 1, so the rank is 2.
			for(i = 0; i < jsonobj.GetArray("HighScores").Length; i++) {
				if(yourHighScore >= jsonobj.GetArray("HighScores")[i].Obj.GetNumber("Score")) {
					yourRank = i + 1;
					break;
				}
			}
			
			// Set only after jsonobj and yourRank are both assigned, so OnGUI never lists rows
			// from a half-filled result.
			getHSState = 2;
		}
		catch (Exception ex)
		{
			getHSState = 0;
			Debug.LogException(ex);
		}
	}
	
	/// <summary>
	/// Missing keys for score, money and each upgrade are written as 0. Difficulty and Vibrate are
	/// read only when present, otherwise the field defaults stay (currentDifficulty 1).
	/// </summary>
	void Start() {
		platform = "mobile";
		if (PlayerPrefs.HasKey("playerScore")){			
			yourHighScore = PlayerPrefs.GetInt("playerScore");
		}
		else{
			PlayerPrefs.SetInt("playerScore", 0);
			yourHighScore = 0;
		}
		if (PlayerPrefs.HasKey("Difficulty")){			
			currentDifficulty = PlayerPrefs.GetInt("Difficulty");
		}
		if (PlayerPrefs.HasKey("Vibrate")){			
			currentVibrate = PlayerPrefs.GetInt("Vibrate");
		}
		
		if (PlayerPrefs.HasKey("Money")){			
			money = PlayerPrefs.GetInt("Money");
		}
		else{
			PlayerPrefs.SetInt("Money", 0);
		}
		
		if (PlayerPrefs.HasKey("UpgradePower")){			
			UpgradePower = PlayerPrefs.GetInt("UpgradePower");
		}
		else{
			PlayerPrefs.SetInt("UpgradePower", 0);
		}
		if (PlayerPrefs.HasKey("UpgradeROF")){			
			UpgradeROF = PlayerPrefs.GetInt("UpgradeROF");
		}
		else{
			PlayerPrefs.SetInt("UpgradeROF", 0);
		}
		if (PlayerPrefs.HasKey("UpgradeVelocity")){			
			UpgradeVelocity = PlayerPrefs.GetInt("UpgradeVelocity");
		}
		else{
			PlayerPrefs.SetInt("UpgradeVelocity", 0);
		}
		if (PlayerPrefs.HasKey("UpgradeCooling")){			
			UpgradeCooling = PlayerPrefs.GetInt("UpgradeCooling");
		}
		else{
			PlayerPrefs.SetInt("UpgradeCooling", 0);
		}
		if (PlayerPrefs.HasKey("UpgradeArmor")){			
			UpgradeArmor = PlayerPrefs.GetInt("UpgradeArmor");
		}
		else{
			PlayerPrefs.SetInt("UpgradeArmor", 0);
		}
		
		// Started only after yourHighScore is loaded, because the rank loop in getHighscores
		// compares against it.
		m_Thread = new Thread(getHighscores);
		m_Thread.Start();
	}
	
	/// <summary>
	/// Every rect below is in 1280x800 virtual coordinates. The TRS matrix scales them by Screen
	/// size divided by the original size, so on a 2560x1600 screen each unit draws as 2 pixels.
	/// </summary>
	void OnGUI() {
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		// draw your GUI controls here:
		
		GUI.DrawTexture(r_screen, splash, ScaleMode.StretchToFill);
		GUI.skin = mySkin;
		if(!showBoard){
			// Dims the Play button while it or any panel reached from it is open.
			if(levelSelect || gameMenu || upgrades|| showRank){
				GUI.color = new Color(0.4f,0.4f,0.4f,1);
			}			
			// Toggles the play menu. Opening it closes every other panel so that only one panel is
			// drawn in the middle area.
			if (GUI.Button(new Rect(60, Screen.height*0.065f+40, 256, 128), "Play")){
				if(gameMenu){
					gameMenu = false;
				}
				else{
					gameMenu = true;
					options = false;
					levelSelect = false;
					upgrades = false;
					showRank = false;
				}
			}
			// Restores the untinted colour so the dimming applies only to the Play button.
			GUI.color = new Color(1,1,1,1);
			if(options){
				GUI.color = new Color(0.4f,0.4f,0.4f,1);
			}
			// Toggles the credits panel. Closing it also clears resetScorePopup, and opening it
			// closes the other panels.
			if (GUI.Button(new Rect(60, Screen.height*0.065f+190, 256, 128), "Credits")){
				if(options){
					options = false;
					resetScorePopup = false;
				}
				else{
					options = true;
					levelSelect = false;
					gameMenu = false;
					upgrades = false;
					showRank = false;
				}
			}
			GUI.color = new Color(1,1,1,1);
					
			if (GUI.Button(new Rect(60,Screen.height*0.065f+340, 256, 128), "QUIT")){
				Application.Quit();
			}		
			// Draws a fixed two-column credits list, with names in the default skin and headings
			// in optionsSkin.
			if(options){
				
				GUI.skin = optionsSkin;
				GUI.DrawTexture(new Rect(388,Screen.height*0.065f, 512, 512), bg, ScaleMode.StretchToFill);
				GUI.Label(new Rect(484,Screen.height*0.065f, 300, 100), "Credits");
				GUI.skin = mySkin;
				
				GUI.Label(new Rect(424,Screen.height*0.065f+80+28, 300, 100), "Alan Porter");
				GUI.Label(new Rect(424,Screen.height*0.065f+80+56, 300, 100), "Brian Shaw ");
				GUI.Label(new Rect(424,Screen.height*0.065f+80+84, 300, 100), "Colin Hart");
				GUI.Label(new Rect(424,Screen.height*0.065f+80+112, 300, 100), "Dennis Ford");
				GUI.Label(new Rect(424,Screen.height*0.065f+80+140, 300, 100), "Edward Lane");
				GUI.Label(new Rect(424,Screen.height*0.065f+80+168, 300, 100), "Frank Moss");
				GUI.Label(new Rect(424,Screen.height*0.065f+80+196, 300, 100), "Gordon Pike");
				GUI.Label(new Rect(424,Screen.height*0.065f+80+224, 300, 100), "Harry 'Short' Dunn");
				GUI.Label(new Rect(424,Screen.height*0.065f+80+252, 300, 100), "Ian 'Tall' Webb");
				GUI.Label(new Rect(660,Screen.height*0.065f+80+28, 300, 100), "Julia Reed");
				GUI.Label(new Rect(660,Screen.height*0.065f+80+56, 300, 100), "Karen Fox-Hale");
				GUI.Label(new Rect(660,Screen.height*0.065f+80+84, 300, 100), "Leo Marsh");
				GUI.Label(new Rect(660,Screen.height*0.065f+80+112, 300, 100), "Nico Vale");
				GUI.Label(new Rect(660,Screen.height*0.065f+80+140, 300, 100), "Oscar Finch");
				GUI.Label(new Rect(660,Screen.height*0.065f+80+168, 300, 100), "Peter Cole");
				GUI.Label(new Rect(660,Screen.height*0.065f+80+196, 300, 100), "Roger Tate");
				GUI.Label(new Rect(660,Screen.height*0.065f+80+224, 300, 100), "Simon Gray");
				GUI.Label(new Rect(660,Screen.height*0.065f+80+252, 300, 100), "Tom Quill");
				
				GUI.skin = optionsSkin;																  
				GUI.Label(new Rect(480,Screen.height*0.065f+350, 300, 100), "Victor Stone");

			}
			
			if(levelSelect){
				GUI.DrawTexture(new Rect(388,Screen.height*0.065f, 512, 512), bg, ScaleMode.StretchToFill);
				// Loads scenes by their build index: Default loads 1 and Camera loads 2.
				if (GUI.Button(new Rect(510,Screen.height*0.065f+110, 256, 128), "Default")){
					Application.LoadLevel(1);
				}
				if (GUI.Button(new Rect(510,Screen.height*0.065f+264, 256, 128), "Camera")){
					Application.LoadLevel(2);
				}
				
				GUI.skin = optionsSkin;
				GUI.Label(new Rect(495,Screen.height*0.065f, 300, 100), "Mode Select");	
				
				if (GUI.Button(new Rect(734,Screen.height*0.065f+410, 128, 64), "back")){
					levelSelect = false;
					gameMenu = true;
				}
			}
			
			if(gameMenu){
				GUI.DrawTexture(new Rect(388,Screen.height*0.065f, 512, 512), bg, ScaleMode.StretchToFill);
				if (GUI.Button(new Rect(514,Screen.height*0.065f+76, 256, 128), "Start")){
					// The int overload of Random.Range excludes its upper bound, so the index runs
					// from 0 to storyBoards.Length - 1.
					boardNumToShow = UnityEngine.Random.Range(0, storyBoards.Length);
					showBoard = true;
				}
				
				if (GUI.Button(new Rect(514,Screen.height*0.065f+213, 256, 128), "Upgrades")){
					upgrades = true;
					gameMenu = false;
				}
				if (GUI.Button(new Rect(514,Screen.height*0.065f+350, 256, 128), "Highscores")){
					showRank = true;
					gameMenu = false;
				}

				GUI.skin = optionsSkin;
				GUI.Label(new Rect(495,Screen.height*0.065f, 300, 100), "Play");	
			}
			if(showRank){
				GUI.skin = optionsSkin;
				GUI.DrawTexture(new Rect(388,Screen.height*0.065f, 512, 512), bg, ScaleMode.StretchToFill);
				
				// Picks the label or list from the worker thread's state: 0 for a failure with
				// Retry, 1 while fetching, 2 once the data is ready.
				if (getHSState == 0) {
					GUI.Label(new Rect(420, Screen.height*0.065f+110, 460, 100), "Unable to get Highscores.");
					if (GUI.Button(new Rect(584,Screen.height*0.065f+200, 128, 64), "Retry")) {
						// Each Retry click starts a new fetch thread. The button only appears
						// while the state is 0, and the new thread sets it to 1 at once.
						m_Thread = new Thread(getHighscores);
						m_Thread.Start();
					}
				}
				else if (getHSState == 1) {
					GUI.Label(new Rect(420, Screen.height*0.065f+110, 460, 100), "Fetching Highscores...");
				}
				else if (getHSState == 2) {
					GUI.skin = mySkin;

					GUILayout.BeginArea(new Rect(420,Screen.height*0.065f + 80,470,260));
						scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(450), GUILayout.Height(260));
						
						// Draws one row per entry: a 1-based position, the username, and the score
						// formatted with "n0" (thousands separators, no decimals).
						for (int i = 0; i < jsonobj.GetArray("HighScores").Length; i++) {
							GUILayout.BeginHorizontal();
							GUILayout.Label(
								(i+1).ToString() + ".",
								GUILayout.Width(40)
							);
								
							GUILayout.Label(
								jsonobj.GetArray("HighScores")[i].Obj.GetString("Username"),
								GUILayout.Width(300)
							);	
							
							GUILayout.Label(
								jsonobj.GetArray("HighScores")[i].Obj.GetNumber("Score").ToString("n0"),
								GUILayout.Width(60)
							);	
							
							GUILayout.EndHorizontal(); 	
							GUILayout.Space(10);
						}
						GUILayout.EndScrollView();
					GUILayout.EndArea();

					GUI.skin = optionsSkin;

					GUI.Label(new Rect(470,Screen.height*0.065f+330, 300, 100), "Your Rank: " + yourRank.ToString());
				}
				GUI.Label(new Rect(495,Screen.height*0.065f, 300, 100), "Highscores");	
				
				
				if (GUI.Button(new Rect(734,Screen.height*0.065f+410, 128, 64), "back")){
					showRank = false;
					gameMenu = true;
				}
				// Opens a confirmation popup instead of resetting straight away.
				if (GUI.Button(new Rect(584,Screen.height*0.065f+410, 128, 64), "Reset")){
					//Reset High Score
					resetScorePopup = true;
				}
				if(resetScorePopup)
				{
					GUI.DrawTexture(new Rect(388,Screen.height*0.065f, 512, 512), bg, ScaleMode.StretchToFill);
					GUI.Label(new Rect(420, Screen.height*0.065f+110, 460, 100), "Reset Highscore?");
					if (GUI.Button(new Rect(498,Screen.height*0.065f+295, 128, 64), "Reset")){
		
						// Clears only the saved local high score. yourRank keeps its value until
						// another fetch recomputes it.
						PlayerPrefs.SetInt("playerScore", 0);
						yourHighScore = 0;
						resetScorePopup = false;
					}
					if (GUI.Button(new Rect(666,Screen.height*0.065f+295, 128, 64), "Cancel")){
						resetScorePopup = false;
					}
				}
			}
		} 
		else {
			// Draws the chosen story board over the whole canvas, with its matching text in a
			// scrollable area.
			GUI.skin = storySkin;
			GUI.DrawTexture(new Rect(0,0, originalWidth, originalHeight), storyBoards[boardNumToShow]);
			GUILayout.BeginArea(new Rect(550,210,520, 385), "");
				scrollPosition = GUILayout.BeginScrollView(scrollPosition);
				GUI.color = new Color(0.15f, 0.15f, 0.15f, 1.0f);
				GUILayout.Label(storyStrings[boardNumToShow]);
				GUILayout.EndScrollView();
			GUILayout.EndArea();
			
			// Alpha 0 hides the continue button itself, so players click the area of the board
			// image painted underneath it.
			GUI.color = new Color(1,1,1,0);
			if (GUI.Button(new Rect(760,600, 343, 100), "")){
				loading = true;
				StartCoroutine(loadALevel());
			}
			if(loading)
			{
				GUI.color = new Color(0.15f, 0.15f, 0.15f, 1.0f);
				GUI.Label(new Rect(580,610, 280, 60), "LOADING...");
			}
			GUI.color = new Color(1,1,1,1);
		}
		// Checked after the showBoard branch, so the upgrades panel is drawn last and sits on top
		// of the menu.
		if(upgrades){
			GUI.DrawTexture(new Rect(388,Screen.height*0.065f, 512, 512), bg, ScaleMode.StretchToFill);
			GUI.skin = optionsSkin;
			GUI.Label(new Rect(495,Screen.height*0.065f, 300, 100), "Upgrades");
			GUI.skin = upgradesSkin;
			GUI.Label(new Rect(340,Screen.height*0.065f+60, 220, 100), "Power:");
			GUI.Label(new Rect(340,Screen.height*0.065f+120, 220, 100), "Fire Rate:");
			GUI.Label(new Rect(340,Screen.height*0.065f+180, 220, 100), "Velocity:");
			GUI.Label(new Rect(340,Screen.height*0.065f+240, 220, 100), "Rage \n Duration:");
			GUI.Label(new Rect(340,Screen.height*0.065f+300, 220, 100), "Armor:");
			
			// Draws five rows of five unlit lamps. The loops below then draw over them with one
			// lit lamp per owned level.
			for(int i = 0; i < 5; i++)
			{
				GUI.DrawTexture(new Rect(570, Screen.height*0.065f+92+60*i, 32, 32), lightOff, ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(602, Screen.height*0.065f+92+60*i, 32, 32), lightOff, ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(634, Screen.height*0.065f+92+60*i, 32, 32), lightOff, ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(666, Screen.height*0.065f+92+60*i, 32, 32), lightOff, ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(698, Screen.height*0.065f+92+60*i, 32, 32), lightOff, ScaleMode.StretchToFill);
			}

			for(int j = 0; j < UpgradePower; j++)
			{
				GUI.DrawTexture(new Rect(570+j*32, Screen.height*0.065f+92, 32, 32), lightOn, ScaleMode.StretchToFill);
			}
			for(int j = 0; j < UpgradeROF; j++)
			{
				GUI.DrawTexture(new Rect(570+j*32, Screen.height*0.065f+92+60, 32, 32), lightOn, ScaleMode.StretchToFill);
			}
			for(int j = 0; j < UpgradeVelocity; j++)
			{
				GUI.DrawTexture(new Rect(570+j*32, Screen.height*0.065f+92+120, 32, 32), lightOn, ScaleMode.StretchToFill);
			}
			for(int j = 0; j < UpgradeCooling; j++)
			{
				GUI.DrawTexture(new Rect(570+j*32, Screen.height*0.065f+92+180, 32, 32), lightOn, ScaleMode.StretchToFill);
			}
			for(int j = 0; j < UpgradeArmor; j++)
			{
				GUI.DrawTexture(new Rect(570+j*32, Screen.height*0.065f+92+240, 32, 32), lightOn, ScaleMode.StretchToFill);
			}
			
			string priceString;
			if(UpgradePower == 5) {
				priceString = "Max";
			}
			else {
				// The price is 25,000 × (level² + 1), displayed in thousands. Level 0 costs
				// 25,000, level 2 costs 125,000 and level 4 costs 425,000.
				priceString = (25*(UpgradePower*UpgradePower+1)).ToString() + ",000";
			}
			
			if (GUI.Button(new Rect(742,Screen.height*0.065f+92, 128, 42), priceString)){
				// Money must be strictly greater than the price, so at level 0 with exactly 25,000
				// nothing is bought. Both the new money and the new level are saved at once.
				if(money > 25000*(UpgradePower*UpgradePower+1) && UpgradePower < 5){
					money -= 25000*(UpgradePower*UpgradePower+1);
					UpgradePower += 1;
					PlayerPrefs.SetInt("Money", money);
					PlayerPrefs.SetInt("UpgradePower", UpgradePower);
				}
			}
			
			if(UpgradeROF == 5) {
				priceString = "Max";
			}
			else {
				priceString = (25*(UpgradeROF*UpgradeROF+1)).ToString() + ",000";
			}
			if (GUI.Button(new Rect(742,Screen.height*0.065f+92+60, 128, 42), priceString)){
				// Same price rule and limit of 5 as Power, applied to the fire rate level.
				if(money > 25000*(UpgradeROF*UpgradeROF+1) && UpgradeROF < 5){
					money -= 25000*(UpgradeROF*UpgradeROF+1);
					UpgradeROF += 1;
					PlayerPrefs.SetInt("Money", money);
					PlayerPrefs.SetInt("UpgradeROF", UpgradeROF);
				}
			}
			if(UpgradeVelocity == 5) {
				priceString = "Max";
			}
			else {
				priceString = (25*(UpgradeVelocity*UpgradeVelocity+1)).ToString() + ",000";
			}
			if (GUI.Button(new Rect(742,Screen.height*0.065f+92+120, 128, 42), priceString)){
				// Same price rule and limit of 5 as Power, applied to the velocity level.
				if(money > 25000*(UpgradeVelocity*UpgradeVelocity+1) && UpgradeVelocity < 5){
					money -= 25000*(UpgradeVelocity*UpgradeVelocity+1);
					UpgradeVelocity += 1;
					PlayerPrefs.SetInt("Money", money);
					PlayerPrefs.SetInt("UpgradeVelocity", UpgradeVelocity);
				}
			}
			if(UpgradeCooling == 5) {
				priceString = "Max";
			}
			else {
				priceString = (25*(UpgradeCooling*UpgradeCooling+1)).ToString() + ",000";
			}
			if (GUI.Button(new Rect(742,Screen.height*0.065f+92+180, 128, 42), priceString)){
				// Same price rule and limit of 5 as Power. The label shows this level as Rage
				// Duration.
				if(money > 25000*(UpgradeCooling*UpgradeCooling+1) && UpgradeCooling < 5){
					money -= 25000*(UpgradeCooling*UpgradeCooling+1);
					UpgradeCooling += 1;
					PlayerPrefs.SetInt("Money", money);
					PlayerPrefs.SetInt("UpgradeCooling", UpgradeCooling);
				}
			}
			if(UpgradeArmor == 5) {
				priceString = "Max";
			}
			else {
				priceString = (25*(UpgradeArmor*UpgradeArmor+1)).ToString() + ",000";
			}
			if (GUI.Button(new Rect(742,Screen.height*0.065f+92+240, 128, 42), priceString)){
				// Same price rule and limit of 5 as Power, applied to the armor level.
				if(money > 25000*(UpgradeArmor*UpgradeArmor+1) && UpgradeArmor < 5){
					money -= 25000*(UpgradeArmor*UpgradeArmor+1);
					UpgradeArmor += 1;
					PlayerPrefs.SetInt("Money", money);
					PlayerPrefs.SetInt("UpgradeArmor", UpgradeArmor);
				}
			}
			
			GUI.skin = optionsSkin;
			if (GUI.Button(new Rect(734,Screen.height*0.065f+410, 128, 64), "back")){
				upgrades = false;
				gameMenu = true;
			}
		}
		GUI.skin = optionsSkin;

		// Draws the HUD on every screen, including the story board, with money at top right and
		// the saved high score at top left.
		GUI.color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
		GUI.Label (new Rect(originalWidth-410, 10, 400, 40), "Money: " + money.ToString("n0"));
		GUI.Label (new Rect(10, 10, 450, 40), "Highscore: " + yourHighScore.ToString("n0"));
		GUI.color = new Color(1,1,1,1);

		GUI.skin = mySkin;
		// Opens an external web page in the system browser.
		if (GUI.Button(new Rect(originalWidth-256, originalHeight-100, 256, 100), "Visit Site")){
			Application.OpenURL("http://game-site.example/");
		}
	}
}
