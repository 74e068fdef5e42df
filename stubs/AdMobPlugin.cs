// Stand-in for the AdMob plug-in (the ad service). It shows no ad: it prints the size and position it
// was given and whether it is showing.
using System;
using UnityEngine;

public enum AdGender { MALE }

public enum AdVerticalPosition { TOP, CENTER_VERTICAL }

public enum AdHorizontalPosition { LEFT, CENTER_HORIZONTAL }

public enum AdSize { BANNER, IAB_BANNER, IAB_LEADERBOARD, IAB_MRECT }

public class AdTarget
{
	public AdGender gender;
}

public class AdMobPlugin : MonoBehaviour
{
	public AdTarget target = new AdTarget();
	public AdVerticalPosition verticalPosition;
	public AdHorizontalPosition horizontalPosition;
	public AdSize size;
	private bool visible;

	public void Show() { visible = true; Console.WriteLine("AdMobPlugin: showing"); }

	public void Hide() { visible = false; Console.WriteLine("AdMobPlugin: hidden"); }

	public void Reconfigure() { Console.WriteLine("AdMobPlugin: " + size + " at " + verticalPosition + " " + horizontalPosition); }

	// No ad is fetched, so the target is not sent anywhere.
	public void SetTarget() { }

	public bool IsVisible() { return visible; }
}
