// A plain stand-in for the game's ads object (an ad and purchase service), the object tagged
// "ads_obj": it shows no ad and sells nothing. It prints each request; a purchase answers unpaid.
using System;
using UnityEngine;

public class ads_stand_in : MonoBehaviour
{
	void print (string request)
	{
		Console.WriteLine ("ads stand-in: " + request);
	}

	public void show_fb_custom_banner ()
	{
		print ("banner shown");
	}

	public void dispose_custom_banner ()
	{
		print ("banner hidden");
	}

	public void start_ad ()
	{
		print ("ad shown");
	}

	public void start_ad_dev ()
	{
		print ("dev ad shown");
	}

	public void buy_remove_ads ()
	{
		print ("remove ads not bought: unpaid");
	}
}
