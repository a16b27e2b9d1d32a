/*
 * Tests the Facebook and Twitter wrappers, whose platform calls are written to Host.Log. Tests
 * check what reached the platform, and that rejected calls log nothing. Init must come before
 * posting, and login state follows Login and Logout.
 */
using System;
using System.IO;
using Gaia.Social;
using UnityEngine;
using Xunit;

// The social wrappers over the Prime31 stand-ins, which log what they are given.
public class SocialTests : SceneTest {
	[Fact]
	public void FacebookPostsStatusAsDialogAndFollowsLogin() {
		var fb = new GaiaFacebook();
		fb.Init();
		fb.PostStatus("Shot down 12 planes");
		// The status text becomes the caption of a stream.publish dialog.
		Assert.Contains(Host.Log, l => l.StartsWith("FacebookAndroid.showDialog: stream.publish") && l.Contains("caption=Shot down 12 planes"));
		fb.Login();
		Assert.True(fb.UserCanPost);
		fb.Logout();
		Assert.False(fb.UserCanPost);
	}

	[Fact]
	public void FacebookRefusesPostBeforeInitAndBlankStatus() {
		var fb = new GaiaFacebook();
		// Posting before Init throws InvalidOperationException. Once initialised, empty or
		// whitespace status throws ArgumentNullException.
		Assert.Throws<InvalidOperationException>(() => fb.PostStatus("hi"));
		fb.Init();
		Assert.Throws<ArgumentNullException>(() => fb.PostStatus(""));
		Assert.Throws<ArgumentNullException>(() => fb.PostStatus("   "));
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("FacebookAndroid.showDialog"));
	}

	[Fact]
	public void TwitterTweetsWithAndWithoutImageAndFollowsLogin() {
		string image = Path.GetTempFileName();
		// Three bytes, so the log reads "image of 3 bytes".
		File.WriteAllBytes(image, new byte[] { 1, 2, 3 });
		try {
			var tw = new GaiaTwitter("key", "secret");
			tw.Init();
			tw.Tweet("Top score!");
			tw.Tweet("Look", image);
			// An empty image path falls back to a plain update.
			tw.Tweet("No picture", "");
			Assert.Contains("TwitterAndroid.postUpdate: Top score!", Host.Log);
			Assert.Contains("TwitterAndroid.postUpdateWithImage: Look (image of 3 bytes)", Host.Log);
			Assert.Contains("TwitterAndroid.postUpdate: No picture", Host.Log);
			tw.Login();
			Assert.True(tw.UserCanTweet);
			tw.Logout();
			Assert.False(tw.IsUserLoggedIn());
		} finally {
			File.Delete(image);
		}
	}

	[Fact]
	public void TwitterRefusesMissingKeysEarlyTweetsBadLengthsAndMissingFile() {
		// An empty key or a null secret fails at Init, and a failed Init leaves the wrapper
		// uninitialised.
		Assert.Throws<ArgumentException>(() => new GaiaTwitter("", "secret").Init());
		var noSecret = new GaiaTwitter("key", null);
		Assert.Throws<ArgumentException>(() => noSecret.Init());
		Assert.False(noSecret.IsInitialised());
		var tw = new GaiaTwitter("key", "secret");
		Assert.Throws<InvalidOperationException>(() => tw.Tweet("early"));
		tw.Init();
		Assert.Throws<ArgumentException>(() => tw.Tweet(""));
		// 141 characters are refused and 140 are posted, so the limit is 140.
		Assert.Throws<ArgumentException>(() => tw.Tweet(new string('x', 141)));
		// A fresh GUID name guarantees the file does not exist.
		Assert.Throws<FileNotFoundException>(() => tw.Tweet("pic", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png")));
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("TwitterAndroid.post"));
		tw.Tweet(new string('x', 140));
		Assert.Contains(Host.Log, l => l.StartsWith("TwitterAndroid.postUpdate: xxx"));
	}
}
