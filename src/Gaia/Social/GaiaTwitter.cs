using System;
using System.IO;
using UnityEngine;

namespace Gaia.Social
{
	/// <summary>
	/// Class that wraps the Twitter API of the Android social plugin.
	/// </summary>
	public class GaiaTwitter
	{
		#region Fields
		
		private bool      		_initialised      	= false;
		private string    		_consumerKey      	= String.Empty;
		private string    		_consumerSecret   	= String.Empty;

		#endregion
		
		#region Properties
		
		/// <summary>
		/// Determines whether this instance user can post to Twitter
		/// </summary>
		public bool UserCanTweet
		{
			get
			{
                return TwitterAndroid.isLoggedIn();
			}
		}
		
		/// <summary>
		/// Gets or sets the consumer key.
		/// </summary>
		public string ConsumerKey
		{
			get
			{
				return _consumerKey;
			}
			set
			{
				_consumerKey = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the consumer secret.
		/// </summary>
		public string ConsumerSecret
		{
			get
			{
				return _consumerSecret;
			}
			set
			{
				_consumerSecret = value;
			}
		}
		
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Gaia.Social.GaiaTwitter"/> class.
		/// </summary>
		/// <param name="consumerKey">The consumer key, allowing interaction with Twitter</param>
		/// <param name="consumerSecret">The consumer secret, allowing interaction with Twitter</param>
		public GaiaTwitter( string consumerKey, string consumerSecret)
		{
			// The constructor only stores the credentials. Init must still be called before Tweet.
			ConsumerKey        = consumerKey;
			ConsumerSecret     = consumerSecret;
		}
		
		/// <summary>
		/// Determines whether this onstance has been initialised
		/// </summary>
		public bool IsInitialised()
		{
			return _initialised;
		}
		
		/// <summary>
		/// Init this instance.
		/// </summary>
		public void Init()
		{
			// Both credentials must be non-empty. _initialised is set only after
			// TwitterAndroid.init returns, so a throw here leaves it false.
			if( String.IsNullOrEmpty( ConsumerKey))
			{
				throw new System.ArgumentException( "The consumer key has not yet been set");
			}
			
			if( String.IsNullOrEmpty( ConsumerSecret))
			{
				throw new System.ArgumentException( "The consumer secret has not yet been set");
			}
			

			TwitterAndroid.init( ConsumerKey, ConsumerSecret );
			_initialised = true;
		}
		
		/// <summary>
		/// Determines whether the user is logged in to Twitter
		/// </summary>
		public bool IsUserLoggedIn()
		{
			return TwitterAndroid.isLoggedIn();
		}
		
		/// <summary>
		/// Login this instance
		/// </summary>
		public void Login()
		{
            TwitterAndroid.showLoginDialog();
		}

		/// <summary>
		/// Logout this instance.
		/// </summary>
		public void Logout()
		{
			TwitterAndroid.logout();
		}
		
		/// <summary>
		/// Tweet a message on Twitter
		/// </summary>
		/// <param name="tweet">The tweet to post</param>
		/// <param name="localImageFile">Local image file to add</param>
		public void Tweet( string tweet, string localImageFile = null)
		{
			if( !_initialised)
			{
				throw new System.InvalidOperationException( "You need to call Twitter.Init() before you can tweet");
			}
			// An empty path counts as no image, so the post goes through postUpdate.
			if( String.IsNullOrEmpty( localImageFile))
				localImageFile = null;
			
			// Length counts UTF-16 chars. 0 and anything over 140 are rejected, but
			// whitespace-only text passes.
			if( tweet.Length == 0)
				throw new System.ArgumentException( "Tweet must have a value");

            if (tweet.Length > 140)
				throw new System.ArgumentException( "Tweet too long");

            if( !String.IsNullOrEmpty( localImageFile))
            {
               // The whole file is read into memory first. ReadAllBytes throws on a missing file
               // before anything is posted.
               byte[] bytes = File.ReadAllBytes( localImageFile);
               TwitterAndroid.postUpdateWithImage( tweet, bytes );
            }
            else
            {
               TwitterAndroid.postUpdate( tweet );
            }
		}
	}
}
