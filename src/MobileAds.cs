/*
 * Starts the ad SDK and registers a listener that rewards the player when an incentivized ad
 * finishes. It shows a top banner unless ads were turned off, then pre-fetches an incentivized ad.
 * The reward depends on GameManager.Instance.AdStatus, which is set before the ad is shown:
 * "Repair" restores damage and frees the ambulance, and "Money" grants cash. The status is cleared
 * after either reward, so one completion pays once.
 */
using UnityEngine;

using Heyzap;

public class MobileAds : MonoBehaviour 
{
	private int amount= 0;
	// Use this for initialization
	void Start () 
	{
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		// The listener runs for every ad state change, and only the complete result grants
		// anything.
		HZIncentivizedAd.SetDisplayListener( ( string adState, string adTag ) => 
			{
				
				Debug.Log("INCENTIVIZED: "+adState+" Tag : " +adTag);
				if (adState.Equals(HZIncentivizedAd.AdState.INCENTIVIZED_RESULT_COMPLETE)) 
				{
					if(GameManager.Instance.AdStatus == "Repair")
					{	
						Preferences.Instance.Damage = 100;
						GameObject.FindGameObjectWithTag("UC").GetComponent<HUDManager>().GetData();
						GameObject.FindGameObjectWithTag("Ambulance").GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
						GameObject.FindGameObjectWithTag("GameController").GetComponent<ObjectResetter>().VehicleDamage();
						GameManager.Instance.AdStatus = null;
					}
					else if(GameManager.Instance.AdStatus == "Money")
					{
						// The int overload of Random.Range excludes the upper bound, so the grant
						// is 30 to 79.
						amount = Random.Range(30, 80);
						Preferences.Instance.Money += amount;
						GameObject.FindGameObjectWithTag("UC").GetComponent<HUDManager>().GetData();
						GameObject.FindGameObjectWithTag("UC").GetComponent<HUDManager>().ShowNotific(amount);
						GameManager.Instance.AdStatus = null;
					}
				}
					
				if (adState.Equals(HZIncentivizedAd.AdState.INCENTIVIZED_RESULT_INCOMPLETE))
				{

				    Debug.Log("NOT");
				}
		});

		// StoreManager sets Ads to 0 after the no-ads purchase, which suppresses this banner on
		// later starts.
		if (Preferences.Instance.Ads != 0) 
		{
			HZBannerShowOptions showOptions = new HZBannerShowOptions();
			showOptions.Position = HZBannerShowOptions.POSITION_TOP;

			HZBannerAd.ShowWithOptions (showOptions);
		}
		HZIncentivizedAd.Fetch (); 

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
