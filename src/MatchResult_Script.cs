/*
 * Builds and draws the match result screen from the team names and scores saved in PlayerPrefs,
 * along with an outcome message and, when the coin feature is on, a match fee and purse settled
 * with CoinScript in Start. Start also writes the score back under the current game_code keys for
 * the tournament menus, and for knockout and world cup games it writes the winner too. The static
 * isShowingAd flag lets the ad script hide its ad. The first press of the next button only clears
 * that flag, and the second press returns to the menu for the game type, while Escape leaves at
 * once.
 */
using UnityEngine;

public class MatchResult_Script : MonoBehaviour {
		
		private string localTeamName;
		private string visitingTeamName;
		private Texture2D localTeamImage;
		private Texture2D visitingTeamImage;
		private int scoreLocal=0,scoreVisiting=0;
		private GUIStyle teamNameStyle,scoreStyle,msgStyle,teamImageStyle;
		private string message;
		public Texture2D homeButtonImage;
		public Texture2D _nextButtonImage;
		public GUIStyle homeButtonStyle;
		private string _gameType;
		/// <summary>
		/// Read from isWinnerRequired in Start. It chooses between a penalty result and a draw,
		/// decides whether world cup games store a winner, and picks which world cup menu to return
		/// to.
		/// </summary>
		private bool _isWinnerRequired=true;
		
		//-------- coins ------
		private int _matchFee,_winnersPurse;
		private Texture2D coinTex;
	    /// <summary>
	    /// This static flag is shared with MatchResultAdMobPluginScript, whose Update hides the ad
	    /// once it is false. It starts true, and Start sets it again from hide_ads.
	    /// </summary>
	    public static bool isShowingAd = true;
		
		void Start () {
		
			FBScript.CallFBInit();
		
			// GetInt gives 0 when hide_ads was never saved, so ads are on by default.
			if(PlayerPrefs.GetInt("hide_ads") > 0){
				isShowingAd = false;
			}
			else{
				isShowingAd = true;
			}
		
			localTeamName = PlayerPrefs.GetString("Local");
			visitingTeamName = PlayerPrefs.GetString("Visit");
			// Flags are loaded by team name, and a name with no matching texture leaves the field
			// null.
			localTeamImage = Resources.Load("Textures/Teams/Flags/"+localTeamName) as Texture2D;
			visitingTeamImage = Resources.Load("Textures/Teams/Flags/"+visitingTeamName) as Texture2D;
			scoreLocal = PlayerPrefs.GetInt("ScoreLocal");
			scoreVisiting = PlayerPrefs.GetInt("ScoreVisit");
			
			teamNameStyle = new GUIStyle();
			// Font sizes scale with screen height, giving 36 on a 720-pixel-high screen.
			teamNameStyle.fontSize = Screen.height/20;
			teamNameStyle.fontStyle = FontStyle.Bold ;
			teamNameStyle.alignment = TextAnchor.MiddleLeft;
			teamNameStyle.normal.textColor = Color.white;
			teamNameStyle.padding.left = 5;
			
			msgStyle = new GUIStyle();
			msgStyle.fontSize = Screen.height/20;
			msgStyle.fontStyle = FontStyle.Bold ;
			msgStyle.alignment = TextAnchor.MiddleCenter;
			msgStyle.normal.textColor = Color.white;
	
			scoreStyle = new GUIStyle();
			scoreStyle.fontSize = Screen.height/20;
			scoreStyle.fontStyle = FontStyle.Bold ;
			scoreStyle.alignment = TextAnchor.MiddleRight;
			scoreStyle.normal.textColor = Color.yellow;
			scoreStyle.padding.right = 5;

			_nextButtonImage = Resources.Load("Textures/arrow-right") as Texture2D;
			
			// An empty or unknown game type matches none of the branches below and leads back to
			// Main_Menu.
			_gameType = PlayerPrefs.GetString("game_type");
		
		//----------- coins ---------
		if(Feature.COINS == true){
			coinTex = Resources.Load("Textures/coins") as Texture2D;
			if(_gameType.Equals("friendly"))
			{
				_matchFee = 0;
				// The purse is 10 coins per grade point of (local grade + 5 - visiting grade);
				// local grade 3 against visiting grade 2 gives ((3+5)-2)*10 = 60. A visitor graded
				// more than 5 above the local team makes it negative.
				_winnersPurse = (((PlayerPrefs.GetInt(localTeamName+"_Grade")+5)-PlayerPrefs.GetInt(visitingTeamName+"_Grade"))*10);
				CoinScript.payMatchFee(_matchFee);
			}
			else
			{
				// The fee falls by 25 per grade, so grade 3 pays (5-3)*25 = 50 and grade 5 pays
				// nothing. The purse adds the fee back to the grade bonus, which gives 50+60 = 110
				// in the example above.
				_matchFee = (5-PlayerPrefs.GetInt(localTeamName+"_Grade"))*25;
				_winnersPurse = _matchFee+(((PlayerPrefs.GetInt(localTeamName+"_Grade")+5)-PlayerPrefs.GetInt(visitingTeamName+"_Grade"))*10);
				// The fee is paid here before the result is known, so draws and losses keep it
				// paid.
				CoinScript.payMatchFee(_matchFee);
			}
		}
		
		
		// Checks if Winner is required
			if(PlayerPrefs.GetInt("isWinnerRequired") == 1){
				_isWinnerRequired = true;
			} else {
				_isWinnerRequired = false;
			}
		//--------------------
		
		
			if(scoreLocal == scoreVisiting){
				// A level score with a winner required is reported as a penalty win, but no purse
				// is awarded on this path.
				if(_isWinnerRequired == true){
					message = "You won the match in Penalty Shootout 3-2";
				}
				else{
					message = "The match was a draw";
				}
			}
			else if(scoreLocal > scoreVisiting){
				message = "You won the match";
				// Only an outright win pays the purse; with Feature.COINS off, _winnersPurse stays
				// 0.
				CoinScript.awardMatchWinnerPurse(_winnersPurse);
			}
			else{
				message = "You lost the match";
			}
		
		
		// Goals are stored in the fixture's own team order, so the local score goes to team1 or
		// team2 depending on which slot the local team holds.
		if(_gameType.Equals("knockout"))
		{
			var gameCode = PlayerPrefs.GetString("game_code");
			var team1 = PlayerPrefs.GetString(gameCode+"_team1");
			var team2 = PlayerPrefs.GetString(gameCode+"_team2");			
			
			if(localTeamName.Equals(team1)){	
				PlayerPrefs.SetInt(gameCode+"_team1_goals",scoreLocal);
				PlayerPrefs.SetInt(gameCode+"_team2_goals",scoreVisiting);
				if(scoreLocal >= scoreVisiting){
					PlayerPrefs.SetString(gameCode+"_winner",localTeamName);
				}
				else{
					PlayerPrefs.SetString(gameCode+"_winner",visitingTeamName);
				}
			}
			else{
				PlayerPrefs.SetInt(gameCode+"_team2_goals",scoreLocal);
				PlayerPrefs.SetInt(gameCode+"_team1_goals",scoreVisiting);
				if(scoreLocal >= scoreVisiting){
					PlayerPrefs.SetString(gameCode+"_winner",localTeamName);
				}
				else{
					PlayerPrefs.SetString(gameCode+"_winner",visitingTeamName);
				}
			}
		}
		
		// League games store goals only, and no winner key is written.
		if(_gameType.Equals("league"))
		{
			var gameCode = PlayerPrefs.GetString("game_code");
			print("team1 = "+PlayerPrefs.GetString(PlayerPrefs.GetString(gameCode+"_team1")));
			var team1 = PlayerPrefs.GetString(PlayerPrefs.GetString(gameCode+"_team1"));
			var team2 = PlayerPrefs.GetString(PlayerPrefs.GetString(gameCode+"_team2"));			
			
			if(localTeamName.Equals(team1)){	
				PlayerPrefs.SetInt(gameCode+"_team1_goals",scoreLocal);
				PlayerPrefs.SetInt(gameCode+"_team2_goals",scoreVisiting);
			}
			else{
				PlayerPrefs.SetInt(gameCode+"_team2_goals",scoreLocal);
				PlayerPrefs.SetInt(gameCode+"_team1_goals",scoreVisiting);
			}
		}
		
		if(_gameType.Equals("worldcup"))
		{
			var gameCode = PlayerPrefs.GetString("game_code");
			print("team1 = "+PlayerPrefs.GetString(PlayerPrefs.GetString(gameCode+"_team1")));
			var team1 = PlayerPrefs.GetString(PlayerPrefs.GetString(gameCode+"_team1"));
			var team2 = PlayerPrefs.GetString(PlayerPrefs.GetString(gameCode+"_team2"));	
			
			if(localTeamName.Equals(team1)){	
				PlayerPrefs.SetInt(gameCode+"_team1_goals",scoreLocal);
				PlayerPrefs.SetInt(gameCode+"_team2_goals",scoreVisiting);
			}
			else{
				PlayerPrefs.SetInt(gameCode+"_team2_goals",scoreLocal);
				PlayerPrefs.SetInt(gameCode+"_team1_goals",scoreVisiting);
			}
			
			// World cup games without a required winner record goals only. The others also store
			// the winner, and a level score goes to the local team.
			if(_isWinnerRequired == true){
				if(scoreLocal >= scoreVisiting){
					PlayerPrefs.SetString(gameCode+"_winner",localTeamName);
				}
				else{
					PlayerPrefs.SetString(gameCode+"_winner",visitingTeamName);
				}
			}			
		}
	}



    /// <summary>
    /// Limits the Facebook post to at most once per scene load.
    /// </summary>
    bool isShareCalled = false;
	// Update is called once per frame
	void Update () {
		
		// The back key leaves without the ad-dismiss step that the next button has.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(_gameType.Equals("knockout"))
			{
				Application.LoadLevel("Knockout_Menu");
			}		
			else if(_gameType.Equals("league"))
			{
				Application.LoadLevel("League_Menu");
			}		
			else if(_gameType.Equals("worldcup"))
			{
				if(_isWinnerRequired == true){
					Application.LoadLevel("World_Cup_Knockout_Menu");
				}else{
					Application.LoadLevel("World_Cup_League_Menu");
				}
			}		
			else{
				Application.LoadLevel("Main_Menu");
			}	
		}

        // Posts the result once the ad is dismissed and the player is logged in, retrying each
        // frame until both hold.
        if(!isShowingAd && FB.IsLoggedIn && !isShareCalled){
            FBScript.publishAboutMatchResultOnWall(scoreLocal, scoreVisiting, localTeamName, visitingTeamName);
            isShareCalled = true;
        }
	}
	
	void OnGUI(){

		// A square button 10% of the screen height wide sits 1% in from the top-right corner, for
		// example 72 pixels on a 720-pixel-high screen.
		if(GUI.Button(new Rect((Screen.width*0.99f)-(Screen.height*0.1f),Screen.height*0.01f,Screen.height*0.1f,Screen.height*0.1f),_nextButtonImage)){


            // The first press only ends the ad phase, and returning here skips the menu change;
            // the ad script then hides the ad on its next Update.
            if(isShowingAd){
                isShowingAd = false;
                return;
            }
				if(_gameType.Equals("knockout"))
				{
					Application.LoadLevel("Knockout_Menu");
				}		
				else if(_gameType.Equals("league"))
				{
					Application.LoadLevel("League_Menu");
				}		
				else if(_gameType.Equals("worldcup"))
				{
					if(_isWinnerRequired == true){
						Application.LoadLevel("World_Cup_Knockout_Menu");
					}else{
						Application.LoadLevel("World_Cup_League_Menu");
					}
				}		
				else{
					Application.LoadLevel("Main_Menu");
				}
			
		}	
        // While the ad shows, only the next button is drawn.
        if(isShowingAd){
            return;
        }
			// The layout uses fractions of screen width and height: the flags, names and scores
			// for both teams come first, then the message at 40% of the height.
			GUI.Box(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.6f,Screen.height*0.8f),"");
			GUI.DrawTexture(new Rect(Screen.width*0.21f,Screen.height*0.12f,Screen.width*0.1f,Screen.height*0.1f),localTeamImage);
			GUI.DrawTexture(new Rect(Screen.width*0.21f,Screen.height*0.25f,Screen.width*0.1f,Screen.height*0.1f),visitingTeamImage);
			GUI.Label(new Rect(Screen.width*0.32f,Screen.height*0.12f,Screen.width*0.25f,Screen.height*0.1f),localTeamName,teamNameStyle);
			GUI.Label(new Rect(Screen.width*0.32f,Screen.height*0.25f,Screen.width*0.25f,Screen.height*0.1f),visitingTeamName,teamNameStyle);
			GUI.Label(new Rect(Screen.width*0.6f,Screen.height*0.12f,Screen.width*0.2f,Screen.height*0.1f),scoreLocal+"",scoreStyle);
			GUI.Label(new Rect(Screen.width*0.6f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.1f),scoreVisiting+"",scoreStyle);
			GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.4f,Screen.width*0.6f,Screen.height*0.1f),message,msgStyle);
			
		//----------- coins ---------
		if(Feature.COINS == true){
			GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.5f,Screen.width*0.6f,Screen.height*0.1f),"Match Fees Paid : ",teamNameStyle);
			GUI.Label(new Rect(Screen.width*0.5f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.1f),_matchFee+"",scoreStyle);
			GUI.DrawTexture(new Rect(Screen.width*0.7f,Screen.height*0.5f,Screen.height*0.1f,Screen.height*0.1f),coinTex);
			
			// A win shows the purse and the net gain (purse minus fee, 60 in the example). Draws
			// and losses show 0 won and the full fee as net paid.
			if(scoreLocal > scoreVisiting){
			GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.6f,Screen.width*0.6f,Screen.height*0.1f),"Coins Won : ",teamNameStyle);
			GUI.Label(new Rect(Screen.width*0.5f,Screen.height*0.6f,Screen.width*0.2f,Screen.height*0.1f),_winnersPurse+"",scoreStyle);
			GUI.DrawTexture(new Rect(Screen.width*0.7f,Screen.height*0.6f,Screen.height*0.1f,Screen.height*0.1f),coinTex);
			
			GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.6f,Screen.height*0.1f),"Net Coins Gained : ",teamNameStyle);
			GUI.Label(new Rect(Screen.width*0.5f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.1f),(_winnersPurse-_matchFee)+"",scoreStyle);
			GUI.DrawTexture(new Rect(Screen.width*0.7f,Screen.height*0.7f,Screen.height*0.1f,Screen.height*0.1f),coinTex);
			}
			else{
			GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.6f,Screen.width*0.6f,Screen.height*0.1f),"Coins Won : ",teamNameStyle);
			GUI.Label(new Rect(Screen.width*0.5f,Screen.height*0.6f,Screen.width*0.2f,Screen.height*0.1f),0+"",scoreStyle);
			GUI.DrawTexture(new Rect(Screen.width*0.7f,Screen.height*0.6f,Screen.height*0.1f,Screen.height*0.1f),coinTex);
			
			GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.6f,Screen.height*0.1f),"Net Coins Paid : ",teamNameStyle);
			GUI.Label(new Rect(Screen.width*0.5f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.1f),(_matchFee)+"",scoreStyle);
			GUI.DrawTexture(new Rect(Screen.width*0.7f,Screen.height*0.7f,Screen.height*0.1f,Screen.height*0.1f),coinTex);
			}
		}
	}	
}
