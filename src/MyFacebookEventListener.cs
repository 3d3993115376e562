/*
 * Connects Prime31 Facebook plugin events to the game. After login it makes sure publish
 * permissions are granted and then asks DatabaseUsage to post, and a completed dialog grants
 * sharing credits. OnEnable and OnDisable add and remove the same handlers, so the static events
 * refer to this component only while it is enabled. The remaining events are just logged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;


public class MyFacebookEventListener : MonoBehaviour
{
	void OnEnable()
	{
		// Listen to all impoertant events to be notified of success or failure
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.loginFailedEvent += loginFailedEvent;
		FacebookManager.dialogCompletedWithUrlEvent += dialogCompletedEvent;
		FacebookManager.dialogFailedEvent += dialogFailedEvent;
		FacebookManager.graphRequestCompletedEvent += graphRequestCompletedEvent;
		FacebookManager.graphRequestFailedEvent += facebookCustomRequestFailed;
		FacebookManager.restRequestCompletedEvent += restRequestCompletedEvent;
		FacebookManager.restRequestFailedEvent += restRequestFailedEvent;
		FacebookManager.facebookComposerCompletedEvent += facebookComposerCompletedEvent;
		FacebookManager.reauthorizationFailedEvent += reauthorizationFailedEvent;
		FacebookManager.reauthorizationSucceededEvent += reauthorizationSucceededEvent;
	}
	
	
	/// <summary>
	/// Must mirror OnEnable exactly; any handler left attached keeps this component referenced by
	/// the static event.
	/// </summary>
	void OnDisable()
	{
		// Remove all the event handlers
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.loginFailedEvent -= loginFailedEvent;
		FacebookManager.dialogCompletedWithUrlEvent -= dialogCompletedEvent;
		FacebookManager.dialogFailedEvent -= dialogFailedEvent;
		FacebookManager.graphRequestCompletedEvent -= graphRequestCompletedEvent;
		FacebookManager.graphRequestFailedEvent -= facebookCustomRequestFailed;
		FacebookManager.restRequestCompletedEvent -= restRequestCompletedEvent;
		FacebookManager.restRequestFailedEvent -= restRequestFailedEvent;
		FacebookManager.facebookComposerCompletedEvent -= facebookComposerCompletedEvent;
		FacebookManager.reauthorizationFailedEvent -= reauthorizationFailedEvent;
		FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
	}
	
	
	void sessionOpenedEvent()
	{
		Debug.Log( "Successfully logged in to Facebook" );
		
		// Asks again for both permissions if either one is missing. In that case the post happens
		// in reauthorizationSucceededEvent, so both paths reach PostToFacebook once permission is
		// in place.
		if(!FacebookAndroid.getSessionPermissions().Contains("publish_stream") || !FacebookAndroid.getSessionPermissions().Contains("publish_actions"))
		{
			string[] perms = new string[]{"publish_actions","publish_stream"};
			FacebookAndroid.reauthorizeWithPublishPermissions(perms, FacebookSessionDefaultAudience.EVERYONE);
		}
		else
		{
			// Looks DatabaseAccess up by name on every call, so the scene must contain it or this
			// throws.
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().PostToFacebook();
		}
		
	}
	
	
	void loginFailedEvent( string error )
	{
		Debug.Log( "Facebook login failed: " + error );
	}
	
	void dialogCompletedEvent( string url )
	{
		Debug.Log( "dialogCompletedEvent: " + url );
		
		// Credits are granted for any completed dialog; the returned url is logged but not
		// checked.
		GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().RewardCreditsSharingFacebook();
	}
	
	
	void dialogFailedEvent( string error )
	{
		Debug.Log( "dialogFailedEvent: " + error );
	}
	
	
	void facebokDialogCompleted()
	{
		Debug.Log( "facebokDialogCompleted" );
	}
	
	
	void graphRequestCompletedEvent( object obj )
	{
		Debug.Log( "graphRequestCompletedEvent" );
		
		// all FB objects can be json deserialized into a Dictionary<string,object>, a List<object> or left as a string
		Utils.logObject( obj );
	}
	
	
	void facebookCustomRequestFailed( string error )
	{
		Debug.Log( "facebookCustomRequestFailed failed: " + error );
	}
	
	
	void restRequestCompletedEvent( object obj )
	{
		Debug.Log( "restRequestCompletedEvent" );
		Utils.logObject( obj );
	}
	
	
	void restRequestFailedEvent( string error )
	{
		Debug.Log( "restRequestFailedEvent failed: " + error );
	}
	
	
	void facebookComposerCompletedEvent( bool didSucceed )
	{
		Debug.Log( "facebookComposerCompletedEvent did succeed: " + didSucceed );
	}
	
	
	void reauthorizationSucceededEvent()
	{
		Debug.Log( "reauthorizationSucceededEvent" );
		GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().PostToFacebook();
	}
	
	
	void reauthorizationFailedEvent( string error )
	{
		Debug.Log( "reauthorizationFailedEvent: " + error );
	}
}
