/*
 * Runs the welcome screen. On the first launch it seeds per-team skill values into PlayerPrefs
 * and, when coins are enabled, grants install coins; on every start it clears the "cheating" flag.
 * Update skips straight to the Main_Menu scene when the Facebook feature is off, and quits the app
 * on Escape. OnGUI draws two invisible corner buttons that together set the cheating flag, a login
 * or start button chosen by the "registered" pref, and a dismissable message. The fields last only
 * as long as this component, while PlayerPrefs carries state to later scenes.
 */
using UnityEngine;

public class WelcomeScript : MonoBehaviour
{
	#region Initialize Variables

	/// <summary>
	/// Press counts for the invisible top-left and top-right buttons. Nothing resets them, so
	/// presses add up across OnGUI calls until the scene changes.
	/// </summary>
	private int _cheatCount1 = 0;
	private int _cheatCount2 = 0;
	/// <summary>
	/// Created in Start as an empty style, so the corner buttons draw nothing but still take
	/// clicks.
	/// </summary>
	private GUIStyle _hiddenGUIStyle = null;
	AdMobPlugin plugin ;
	#endregion Initialize Variables

	#region Configurable Variables

	public float countdown = 5.0f;
	string msg = string.Empty;

	#endregion Configurable Variables


	#region Initialization

	// Use this for initialization
	void Start ()
	{
		_hiddenGUIStyle = new GUIStyle();
		// GetInt returns 0 for a missing key, so this block runs only until the flag is written
		// once: on first launch, or after prefs are cleared.
		if(PlayerPrefs.GetInt("isPreferencesPrepared") < 1){
			preparePlayerSkillPreferences();
			PlayerPrefs.SetInt("isPreferencesPrepared", 1);
			// The coin award sits inside the first-run block, so it is granted once per prepared
			// install rather than on every start.
			if(Feature.COINS){
				CoinScript.awardCoinsPostInstall();
			}
		}
		// Reset on every start, so a cheat flag set by the hidden buttons lasts only until this
		// scene starts again.
		PlayerPrefs.SetInt("cheating", 0);
	}
	#endregion Initialization


	void Update () {
		// With Facebook off, this screen has nothing to offer, so the scene load is requested on
		// every frame until it takes effect.
		if(!Feature.FACEBOOK){
			Application.LoadLevel("Main_Menu");
		}

		// Escape is checked even while a scene load is pending.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}



	void WindowFunction (int windowID) {
	}


	void OnGUI(){

		// Invisible button over the top-left 30% of the width and 10% of the height; the second
		// button mirrors it starting at 70% of the width.
		if(GUI.Button(new Rect(0, 0, Screen.width*0.3f, Screen.height*0.1f), string.Empty, _hiddenGUIStyle)){
			_cheatCount1 ++;
			// Both counters must exceed 10, and the test runs only on a press. For example, 11
			// left presses followed by 11 right presses trigger on the eleventh right press.
			if(_cheatCount1 > 10 && _cheatCount2 > 10){
				// Written before the load so that later scenes can read the flag from PlayerPrefs.
				PlayerPrefs.SetInt("cheating", 1);
				Debug.Log("cheating = "+PlayerPrefs.GetInt("cheating"));
				Application.LoadLevel("Main_Menu");
			}
		}

		if(GUI.Button(new Rect(Screen.width*0.7f, 0, Screen.width*0.3f, Screen.height*0.1f), string.Empty, _hiddenGUIStyle)){
			_cheatCount2 ++;
			if(_cheatCount1 > 10 && _cheatCount2 > 10){
				PlayerPrefs.SetInt("cheating", 1);
				Debug.Log("cheating = "+PlayerPrefs.GetInt("cheating"));
				Application.LoadLevel("Main_Menu");
			}
		}
		if(Feature.FACEBOOK){

			// A value of 0, which includes an unset key, shows the login button; any other value
			// lets the player continue.
			if(PlayerPrefs.GetInt("registered") == 0){
				if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.5f, Screen.width*0.3f, Screen.height*0.1f), "Login to Facebook")){
					// This only starts the Facebook flow. Leaving this screen depends on
					// "registered" becoming nonzero afterwards.
					FBScript.CallFBInit();
				}
			}else{
				if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.5f, Screen.width*0.3f, Screen.height*0.1f), "Lets Start !")){
					Application.LoadLevel("Main_Menu");
				}
			}
		}

		// Drawn last so the message button lies over the other controls.
		showMessageDialog();
	}


	private void showMessageDialog() {

		// The message shows as one large button over the central half of the screen. Clicking it
		// empties msg, which hides it on the next GUI pass.
		if (msg != null & msg.Trim().Length>0 && GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.25f,
		                                                             Screen.width * 0.5f, Screen.height * 0.5f),
		                                                    msg))
		{
			msg = string.Empty;
		}
				                                                    
	}


	/// <summary>
	/// Writes Grade, Speed, Strong and Control for each team under keys of the form
	/// "&lt;team&gt;_&lt;stat&gt;". Each grade maps to one multiplier shared by all three stats: 4
	/// gives 0.9, 3 gives 0.95, 2 gives 1 and 1 gives 1.05, so a lower grade means higher values.
	/// Some keys contain spaces, such as "Costa Rica_Speed", so a reader must use the exact same
	/// spelling.
	/// </summary>
	private void preparePlayerSkillPreferences(){
		PlayerPrefs.SetInt("Algeria_Grade", 4);
		PlayerPrefs.SetFloat("Algeria_Speed", 0.9f);
		PlayerPrefs.SetFloat("Algeria_Strong", 0.9f);
		PlayerPrefs.SetFloat("Algeria_Control", 0.9f);

		PlayerPrefs.SetInt("Costa Rica_Grade", 4);
		PlayerPrefs.SetFloat("Costa Rica_Speed", 0.9f);
		PlayerPrefs.SetFloat("Costa Rica_Strong", 0.9f);
		PlayerPrefs.SetFloat("Costa Rica_Control", 0.9f);

		PlayerPrefs.SetInt("Ecuador_Grade", 4);
		PlayerPrefs.SetFloat("Ecuador_Speed", 0.9f);
		PlayerPrefs.SetFloat("Ecuador_Strong", 0.9f);
		PlayerPrefs.SetFloat("Ecuador_Control", 0.9f);

		PlayerPrefs.SetInt("Honduras_Grade", 4);
		PlayerPrefs.SetFloat("Honduras_Speed", 0.9f);
		PlayerPrefs.SetFloat("Honduras_Strong", 0.9f);
		PlayerPrefs.SetFloat("Honduras_Control", 0.9f);

		PlayerPrefs.SetInt("Iran_Grade", 4);
		PlayerPrefs.SetFloat("Iran_Speed", 0.9f);
		PlayerPrefs.SetFloat("Iran_Strong", 0.9f);
		PlayerPrefs.SetFloat("Iran_Control", 0.9f);

		PlayerPrefs.SetInt("Japan_Grade", 4);
		PlayerPrefs.SetFloat("Japan_Speed", 0.9f);
		PlayerPrefs.SetFloat("Japan_Strong", 0.9f);
		PlayerPrefs.SetFloat("Japan_Control", 0.9f);

		PlayerPrefs.SetInt("Nigeria_Grade", 4);
		PlayerPrefs.SetFloat("Nigeria_Speed", 0.9f);
		PlayerPrefs.SetFloat("Nigeria_Strong", 0.9f);
		PlayerPrefs.SetFloat("Nigeria_Control", 0.9f);

		PlayerPrefs.SetInt("USA_Grade", 4);
		PlayerPrefs.SetFloat("USA_Speed", 0.9f);
		PlayerPrefs.SetFloat("USA_Strong", 0.9f);
		PlayerPrefs.SetFloat("USA_Control", 0.9f);

		// Grade 3 tier: each stat is set to 0.95.
		PlayerPrefs.SetInt("Australia_Grade", 3);
		PlayerPrefs.SetFloat("Australia_Speed", 0.95f);
		PlayerPrefs.SetFloat("Australia_Strong", 0.95f);
		PlayerPrefs.SetFloat("Australia_Control", 0.95f);

		PlayerPrefs.SetInt("Bosnia and Herzegovina_Grade", 3);
		PlayerPrefs.SetFloat("Bosnia and Herzegovina_Speed", 0.95f);
		PlayerPrefs.SetFloat("Bosnia and Herzegovina_Strong", 0.95f);
		PlayerPrefs.SetFloat("Bosnia and Herzegovina_Control", 0.95f);

		PlayerPrefs.SetInt("Cameroon_Grade", 3);
		PlayerPrefs.SetFloat("Cameroon_Speed", 0.95f);
		PlayerPrefs.SetFloat("Cameroon_Strong", 0.95f);
		PlayerPrefs.SetFloat("Cameroon_Control", 0.95f);

		PlayerPrefs.SetInt("Chile_Grade", 3);
		PlayerPrefs.SetFloat("Chile_Speed", 0.95f);
		PlayerPrefs.SetFloat("Chile_Strong", 0.95f);
		PlayerPrefs.SetFloat("Chile_Control", 0.95f);

		PlayerPrefs.SetInt("Ivory Coast_Grade", 3);
		PlayerPrefs.SetFloat("Ivory Coast_Speed", 0.95f);
		PlayerPrefs.SetFloat("Ivory Coast_Strong", 0.95f);
		PlayerPrefs.SetFloat("Ivory Coast_Control", 0.95f);

		PlayerPrefs.SetInt("Korea Republic_Grade", 3);
		PlayerPrefs.SetFloat("Korea Republic_Speed", 0.95f);
		PlayerPrefs.SetFloat("Korea Republic_Strong", 0.95f);
		PlayerPrefs.SetFloat("Korea Republic_Control", 0.95f);

		PlayerPrefs.SetInt("Greece_Grade", 3);
		PlayerPrefs.SetFloat("Greece_Speed", 0.95f);
		PlayerPrefs.SetFloat("Greece_Strong", 0.95f);
		PlayerPrefs.SetFloat("Greece_Control", 0.95f);

		PlayerPrefs.SetInt("Ghana_Grade", 3);
		PlayerPrefs.SetFloat("Ghana_Speed", 0.95f);
		PlayerPrefs.SetFloat("Ghana_Strong", 0.95f);
		PlayerPrefs.SetFloat("Ghana_Control", 0.95f);

		// Grade 2 tier: each stat is set to 1, the neutral multiplier.
		PlayerPrefs.SetInt("Belgium_Grade", 2);
		PlayerPrefs.SetFloat("Belgium_Speed", 1f);
		PlayerPrefs.SetFloat("Belgium_Strong", 1f);
		PlayerPrefs.SetFloat("Belgium_Control", 1f);

		PlayerPrefs.SetInt("Colombia_Grade", 2);
		PlayerPrefs.SetFloat("Colombia_Speed", 1f);
		PlayerPrefs.SetFloat("Colombia_Strong", 1f);
		PlayerPrefs.SetFloat("Colombia_Control", 1f);

		PlayerPrefs.SetInt("Croatia_Grade", 2);
		PlayerPrefs.SetFloat("Croatia_Speed", 1f);
		PlayerPrefs.SetFloat("Croatia_Strong", 1f);
		PlayerPrefs.SetFloat("Croatia_Control", 1f);

		PlayerPrefs.SetInt("Netherlands_Grade", 2);
		PlayerPrefs.SetFloat("Netherlands_Speed", 1f);
		PlayerPrefs.SetFloat("Netherlands_Strong", 1f);
		PlayerPrefs.SetFloat("Netherlands_Control", 1f);

		PlayerPrefs.SetInt("Russia_Grade", 2);
		PlayerPrefs.SetFloat("Russia_Speed", 1f);
		PlayerPrefs.SetFloat("Russia_Strong", 1f);
		PlayerPrefs.SetFloat("Russia_Control", 1f);

		PlayerPrefs.SetInt("Uruguay_Grade", 2);
		PlayerPrefs.SetFloat("Uruguay_Speed", 1f);
		PlayerPrefs.SetFloat("Uruguay_Strong", 1f);
		PlayerPrefs.SetFloat("Uruguay_Control", 1f);

		PlayerPrefs.SetInt("Switzerland_Grade", 2);
		PlayerPrefs.SetFloat("Switzerland_Speed", 1f);
		PlayerPrefs.SetFloat("Switzerland_Strong", 1f);
		PlayerPrefs.SetFloat("Switzerland_Control", 1f);

		PlayerPrefs.SetInt("Mexico_Grade", 2);
		PlayerPrefs.SetFloat("Mexico_Speed", 1f);
		PlayerPrefs.SetFloat("Mexico_Strong", 1f);
		PlayerPrefs.SetFloat("Mexico_Control", 1f);

		// Grade 1 tier: the highest values, 1.05 for each stat.
		PlayerPrefs.SetInt("Argentina_Grade", 1);
		PlayerPrefs.SetFloat("Argentina_Speed", 1.05f);
		PlayerPrefs.SetFloat("Argentina_Strong", 1.05f);
		PlayerPrefs.SetFloat("Argentina_Control", 1.05f);

		PlayerPrefs.SetInt("Brazil_Grade", 1);
		PlayerPrefs.SetFloat("Brazil_Speed", 1.05f);
		PlayerPrefs.SetFloat("Brazil_Strong", 1.05f);
		PlayerPrefs.SetFloat("Brazil_Control", 1.05f);

		PlayerPrefs.SetInt("England_Grade", 1);
		PlayerPrefs.SetFloat("England_Speed", 1.05f);
		PlayerPrefs.SetFloat("England_Strong", 1.05f);
		PlayerPrefs.SetFloat("England_Control", 1.05f);

		PlayerPrefs.SetInt("France_Grade", 1);
		PlayerPrefs.SetFloat("France_Speed", 1.05f);
		PlayerPrefs.SetFloat("France_Strong", 1.05f);
		PlayerPrefs.SetFloat("France_Control", 1.05f);

		PlayerPrefs.SetInt("Germany_Grade", 1);
		PlayerPrefs.SetFloat("Germany_Speed", 1.05f);
		PlayerPrefs.SetFloat("Germany_Strong", 1.05f);
		PlayerPrefs.SetFloat("Germany_Control", 1.05f);

		PlayerPrefs.SetInt("Italy_Grade", 1);
		PlayerPrefs.SetFloat("Italy_Speed", 1.05f);
		PlayerPrefs.SetFloat("Italy_Strong", 1.05f);
		PlayerPrefs.SetFloat("Italy_Control", 1.05f);

		PlayerPrefs.SetInt("Spain_Grade", 1);
		PlayerPrefs.SetFloat("Spain_Speed", 1.05f);
		PlayerPrefs.SetFloat("Spain_Strong", 1.05f);
		PlayerPrefs.SetFloat("Spain_Control", 1.05f);

		PlayerPrefs.SetInt("Portugal_Grade", 1);
		PlayerPrefs.SetFloat("Portugal_Speed", 1.05f);
		PlayerPrefs.SetFloat("Portugal_Strong", 1.05f);
		PlayerPrefs.SetFloat("Portugal_Control", 1.05f);
	}
}
