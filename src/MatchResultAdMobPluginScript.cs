/*
 * Shows a centred medium-rectangle ad over the match result unless hide_ads is positive. It hides
 * the ad on the first frame that the shared MatchResult_Script.isShowingAd flag is false.
 */
using UnityEngine;

[@RequireComponent(typeof(AdMobPlugin))]
public class MatchResultAdMobPluginScript : MonoBehaviour
{
    private AdMobPlugin plugin;
    public static int AdWidth = 320;
    public static int AdHeight = 50;
    
    void Start()
    {
        plugin = GetComponent<AdMobPlugin>();
        if(PlayerPrefs.GetInt("hide_ads") > 0){
			plugin.Hide();
		}
		else{
	        plugin.target.gender = AdGender.MALE;
	        plugin.verticalPosition = AdVerticalPosition.CENTER_VERTICAL;
	        plugin.horizontalPosition = AdHorizontalPosition.CENTER_HORIZONTAL;
	        plugin.size = AdSize.IAB_MRECT;
	        plugin.Show();
	        plugin.Reconfigure();
	        plugin.SetTarget();
        }
    }

    void Update()
    {
    	// The IsVisible check stops Hide from being called again on every frame once the ad is
    	// gone.
    	if(plugin.IsVisible() && !MatchResult_Script.isShowingAd){
    		plugin.Hide();
    	}
    }
}
