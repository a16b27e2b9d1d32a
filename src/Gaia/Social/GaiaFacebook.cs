/*
 * Wraps the Android Facebook plugin so the game can start a session, log in and out, and open a
 * status-post dialog. Init must run before PostStatus, which checks the shared initialised flag
 * and throws if it is unset. Login state is not stored here; UserCanPost reads it from the plugin
 * each time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Gaia.Social
{
	public class GaiaFacebook
	{
		private bool      _initialised     = false;

		#region Fields

		private string _filename = "screenshot.png";
		
		#endregion
		
		
		private void _completionHandler( string error, object result )
		{
			if( error != null )
			{
				Debug.Log( "**********************ERROR**************************" );
				Debug.LogError( error );
				Debug.Log( error );
				Debug.Log( "**********************ERROR**************************" );
			}
			else
			{
				Prime31.Utils.logObject( result );
			}
		}

		#region Properties

		/// <summary>
		/// Determines whether this instance is logged in
		/// </summary>
		public bool UserCanPost
		{
			get
			{
				return FacebookAndroid.isSessionValid();
			}
		}
		
		/// <summary>
		/// Determines whether this instance has been initialised
		/// </summary>
		public bool IsInitialised
		{
			get
			{
				return _initialised;
			}
		}
		
		#endregion //Properties
		
		/// <summary>
		/// Init this instance.
		/// </summary>
		public void Init()
		{
			// The guard means the plugin is initialised only on the first call, so calling Init
			// again does nothing more, and the flag stays true.
			if( !_initialised)
			{
				FacebookAndroid.init( false);
			}
			_initialised = true;
		}

		/// <summary>
		/// Login this instance
		/// </summary>
		public void Login()
		{
			// Login asks for publish permissions rather than read-only ones.
			string[] permissionsArray = { "publish_actions", "manage_friendlists" };
			FacebookAndroid.loginWithPublishPermissions( permissionsArray);
		}

		/// <summary>
		/// Logout this instance.
		/// </summary>
		public void Logout()
		{
			FacebookAndroid.logout();
		}

		public void PostStatus( string status, string localImageFile = null, string link = null)
		{
			if( !_initialised)
			{
				string message = "You need to call Facebook.Init() before you can tweet";
				Debug.Log( message );
				throw new InvalidOperationException( message);
			}

			// Whitespace-only text is rejected too: "  " trims to length 0 and throws
			// ArgumentNullException.
			if( string.IsNullOrEmpty( status) || status.Trim().Length == 0)
			{
				Debug.Log( "Status is null" );
				throw new System.ArgumentNullException( "status");
			}
			
			if( string.IsNullOrEmpty( localImageFile))
				localImageFile = null;

			// Empty strings become null so that the ?? below uses the default link for both null
			// and "".
			if( string.IsNullOrEmpty( link))
				link = null;
 
			// Only the caption comes from the caller; name and picture are the same for every
			// post.
			var parameters = new Dictionary<string,string>();
			// the caller's link, else the game's page
			parameters.Add( "link", link ?? "https://social.example/game-page");
			parameters.Add( "name", "Shoot The Fokkers");
			parameters.Add ("picture", "http://portal.example/blob/Icon_001.png");
			parameters.Add( "caption", status);
 
			// do the actual dialog post
			FacebookAndroid.showDialog( "stream.publish", parameters );
		}
	}
}
