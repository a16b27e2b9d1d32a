/*
 * When the on-screen Login button is pressed, builds a score record, calls three methods on a new
 * high score service and prints each result; a WebException is logged with its response.
 */
using System.Net;
using Gaia.Api.Services;
using Gaia.Api.Models;
using UnityEngine;

public class Button : MonoBehaviour {
    void OnGUI() {
        if (GUI.Button(new Rect(10, 10, 150, 100), "Login")) {
			try {
				IHighScoreService svc = new HighScoreService();
				IHighScoreModel hiscore = new HighScoreModel();
				hiscore.Username = "User " + System.DateTime.UtcNow;
				hiscore.Score = 12345;
				
				var s1 = svc.GetHighScores();
				var s2 = svc.GetHighScore(1);
				var s3 = svc.AddHighScore(hiscore);

				print(s1);
				print(s2);
				print(s3);
			} catch (WebException ex) {
				Debug.Log("fail " +  ex.Response);
			}
        }
    }
}
