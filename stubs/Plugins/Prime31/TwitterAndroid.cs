// Stand-in for Prime31's Twitter plug-in for Android (TwitterAndroid). Nothing is sent: it keeps
// the login state that the login dialog and logout change and logs each call with what it was given.
using UnityEngine;

public static class TwitterAndroid {
	static bool loggedIn = false;

	// the secret is not written out, only its length
	public static void init(string consumerKey, string consumerSecret) {
		Debug.Log("TwitterAndroid.init: " + consumerKey + ", secret of " + consumerSecret.Length + " chars");
	}

	public static bool isLoggedIn() {
		return loggedIn;
	}

	// there is no dialog here, so the login succeeds at once
	public static void showLoginDialog() {
		Debug.Log("TwitterAndroid.showLoginDialog");
		loggedIn = true;
	}

	public static void logout() {
		Debug.Log("TwitterAndroid.logout");
		loggedIn = false;
	}

	public static void postUpdate(string status) {
		Debug.Log("TwitterAndroid.postUpdate: " + status);
	}

	public static void postUpdateWithImage(string status, byte[] image) {
		Debug.Log("TwitterAndroid.postUpdateWithImage: " + status + " (image of " + image.Length + " bytes)");
	}
}
