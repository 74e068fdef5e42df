using UnityEngine;

/// <summary>
/// Facebook login and wall posts. A login that completes stores "registered" = 1, which
/// WelcomeScript waits for before it shows "Lets Start !".
/// </summary>
public class FBScript
{
	public static void CallFBInit(){
		FB.Init(onInitComplete);
	}

	private static void onInitComplete(){
		if(!FB.IsLoggedIn){
			FB.Login("publish_actions", onLoginComplete);
		}
	}

	private static void onLoginComplete(){
		if(FB.IsLoggedIn){
			PlayerPrefs.SetInt("registered", 1);
		}
	}

	public static void publishAboutMatchResultOnWall(int scoreLocal, int scoreVisiting, string localTeamName, string visitingTeamName){
		FB.Feed("Match result: "+localTeamName+" "+scoreLocal+" - "+scoreVisiting+" "+visitingTeamName);
	}
}
