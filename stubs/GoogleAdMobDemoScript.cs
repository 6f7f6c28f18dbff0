// Stand-in for the ad banner plug-in: no ad network; it only records whether the banner is up.
using UnityEngine;

public class GoogleAdMobDemoScript : MonoBehaviour
{
	public bool banner_visible;

	public void ShowBanner()
	{
		banner_visible = true;
	}

	public void HideBanner()
	{
		banner_visible = false;
	}
}
