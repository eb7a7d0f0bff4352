/*
 * Drives the in-game HUD from the shared Preferences singleton. Every change to money, experience
 * or damage writes Preferences first, then calls GetData to redraw the level, money, damage bar
 * and experience bar. Repair and free money go either through a rewarded Heyzap ad, which records
 * the requested reward in GameManager.AdStatus, or through in-game money. Purchases forward to the
 * Soomla store by pack string, and sharing posts a Facebook story or starts a login instead.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;
using Soomla.Profile;
using Heyzap;

public class HUDManager : MonoBehaviour 
{
	public Text Level;
	public Image Experience;
	public Image Damage;
	public Text Money;
	public GameObject Notify;
	public Text Amount;
	
	// Use this for initialization
	void Start ()
	{
		GetData();
	}
	
	// Update is called once per frame
	void Update () 
    {

    }
	
	public void GetData()
	{
		Level.text = Preferences.Instance.Level.ToString();
		Money.text = Preferences.Instance.Money.ToString() + " $";
		// Damage is kept on a 0 to 100 scale where 100 is full health, as RepairVehicleMoney sets
		// it, so dividing by 100 gives the 0 to 1 fill.
		Damage.fillAmount = Preferences.Instance.Damage / 100.0f;
		// The cast forces float division; without it 150 / 200 would give 0 instead of 0.75.
		Experience.fillAmount = (float)Preferences.Instance.Experience / Preferences.Instance.Holder;
	}

	public void AddMoney(int amount)
	{
		Preferences.Instance.Money += amount;
		GetData();
	}
	
	public void SubtractMoney(int amount)
	{
		Preferences.Instance.Money -= amount;
		GetData();
	}

	public void AddXP(int amount)
	{
		Preferences.Instance.Experience += amount;
		
		// Crossing the threshold doubles it and adds one level, e.g. Holder 100 and XP 90 + 20 =
		// 110 gives Holder 200 and the next level.
		if(Preferences.Instance.Experience > Preferences.Instance.Holder)
		{
			Preferences.Instance.Holder = Preferences.Instance.Holder * 2;
			Preferences.Instance.Level ++;
		}
		
		GetData();
	}
	
	public void VehicleDamage(int amount)
	{
        Preferences.Instance.Damage -= amount;
	    GetData();
	}
	
	public void ShowNotific(int amount)
	{
		Notify.SetActive(true);
		Amount.text = amount.ToString();
	}

    public void RepairVehicle()
    {
        // The ad is shown only when one is loaded; Fetch then requests the next ad, and nothing
        // happens when none is available.
        if (HZIncentivizedAd.IsAvailable())
        {
                HZIncentivizedAd.Show();
                GameManager.Instance.AdStatus = "Repair";
                HZIncentivizedAd.Fetch();
        }        
    }

    public void RepairVehicleMoney()
    {
        // Restores full health, charges 500 and frees the Ambulance rigidbody's constraints before
        // the ObjectResetter on the GameController runs its damage handling.
        Preferences.Instance.Damage = 100;
        SubtractMoney(500);
        GetData();
		GameObject.FindGameObjectWithTag ("Ambulance").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		GameObject.FindGameObjectWithTag ("GameController").GetComponent<ObjectResetter>().VehicleDamage();
    }
	
	public void GetFreeMoney()
	{
        
        if (HZIncentivizedAd.IsAvailable())
        {
                HZIncentivizedAd.Show();      
                GameManager.Instance.AdStatus = "Money";
                HZIncentivizedAd.Fetch();
        }
                
    }

    public void Share(int xp, int level)
    {
        // A logged-out player is sent to the Facebook login instead, so they must press share
        // again after logging in.
        if (SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
        {
            SoomlaProfile.UpdateStoryDialog(Provider.FACEBOOK,
                                                "I just achieved " + xp + " XP points at Level " + level,
                                                "Download the game from Play Store now !",
                                                string.Empty,
                                                "https://play.google.com/store/apps/details?id=com.selveza.cityservices.paramedics",
                                                "https://media.example/city-services-paramedics.jpg",
                                                string.Empty,
                                                null);
        }
        else
        {
            SoomlaProfile.Login(Provider.FACEBOOK, string.Empty, null);
        }
    }

	/// <summary>
	/// Maps the button's pack string to a Soomla item id; any other string buys nothing.
	/// </summary>
	public void PurchaseCurrency (string item)
	{
		if(item == "1")
		{
			StoreInventory.BuyItem(InAppStore.NO_ADS_LTVG.ItemId);
		}
		else if(item == "1000")
		{
			StoreInventory.BuyItem(InAppStore.ONETHOUSAND_PACK.ItemId);
		}
		else if(item == "5000")
		{
			StoreInventory.BuyItem(InAppStore.FIVETHOUSAND_PACK.ItemId);
		}
		else if(item == "10000")
		{
			StoreInventory.BuyItem(InAppStore.TENTHOUSAND_PACK.ItemId);
		}
		else if(item == "50000")
		{
			StoreInventory.BuyItem(InAppStore.FIFTYTHOUSAND_PACK.ItemId);
		}
	}
    		
    void GameOver()
    {
    	
    }
}
