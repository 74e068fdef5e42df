/*
 * Sets up the required AdMob component once in Start. A positive hide_ads preference hides the ad.
 * Otherwise the banner goes to the top left at the largest size that fits in 70% of the screen
 * width, and that size is kept in the static AdWidth and AdHeight.
 */
using UnityEngine;

[@RequireComponent(typeof(AdMobPlugin))]
public class MainMenuAdMobPluginScript : MonoBehaviour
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
	        plugin.verticalPosition = AdVerticalPosition.TOP;
	        plugin.horizontalPosition = AdHorizontalPosition.LEFT;
	        
	        // For example, a 1080-pixel-wide screen gives 756, which is enough for the 728x90
	        // leaderboard, while an 800-pixel screen gives 560 and falls through to 468x60.
	        if((Screen.width * 0.7f) >= 728)
	        {
	        	plugin.size = AdSize.IAB_LEADERBOARD;
	        	AdWidth = 728;
	        	AdHeight = 90;
	        }
	        else if((Screen.width * 0.7f) >= 468)
	        {
	        	plugin.size = AdSize.IAB_BANNER;
	        	AdWidth = 468;
	        	AdHeight = 60;
	        }
	        else
	        {
	        	plugin.size = AdSize.BANNER;
	        	AdWidth = 320;
	        	AdHeight = 50;
	        }
	        
	        plugin.Show();
	        plugin.Reconfigure();
	        plugin.SetTarget();
        }
    }

    void Update()
    {
        
    }
}
