// Stand-in for Prime31's Facebook plug-in for Android (FacebookAndroid). Nothing is sent: it keeps
// the session that login and logout change and logs each call with what it was given.
using System.Collections.Generic;
using UnityEngine;

public static class FacebookAndroid {
	static bool sessionValid = false;

	public static void init(bool printDebugOutput) {
		Debug.Log("FacebookAndroid.init: " + printDebugOutput);
	}

	public static bool isSessionValid() {
		return sessionValid;
	}

	// there is no sign-in page here, so the login succeeds at once
	public static void loginWithPublishPermissions(string[] permissions) {
		Debug.Log("FacebookAndroid.loginWithPublishPermissions: " + string.Join(", ", permissions));
		sessionValid = true;
	}

	public static void logout() {
		Debug.Log("FacebookAndroid.logout");
		sessionValid = false;
	}

	public static void showDialog(string dialogType, Dictionary<string,string> parameters) {
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string,string> p in parameters) {
			pairs.Add(p.Key + "=" + p.Value);
		}
		Debug.Log("FacebookAndroid.showDialog: " + dialogType + " {" + string.Join(", ", pairs) + "}");
	}
}
