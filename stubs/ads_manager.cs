// Stand-in for the ad networks and the app store's billing: prints what an ad network would show or
// hide. Nothing is ever bought here, so removing the ads is refused and the ads stay.
using UnityEngine;

public class ads_manager : MonoBehaviour
{
	void show_fb_custom_banner()
	{
		Host.show(gameObject, "ads: banner shown");
	}

	void dispose_custom_banner()
	{
		Host.show(gameObject, "ads: banner hidden");
	}

	void show_CB_ins_starter()
	{
		Host.show(gameObject, "ads: starter interstitial shown");
	}

	void start_ad()
	{
		Host.show(gameObject, "ads: interstitial shown");
	}

	void buy_remove_ads()
	{
		Host.show(gameObject, "ads: remove ads not bought, the ads stay");
	}
}
