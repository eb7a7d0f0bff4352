/*
 * Opens and closes the store, settings and pause panels behind a short fade. Each public method
 * starts a Fader chain whose middle step runs a coroutine that waits fadeout seconds, then toggles
 * its panel. Opening slows time to 0.05 rather than 0, which keeps scaled waits running, and
 * closing restores 1. Banner ads show on open only when Preferences.Ads is non-zero and are hidden
 * on every close. CheckInternet requests a web page and opens the store only when the request
 * returns no error.
 */
using UnityEngine;
using System.Collections;
using Heyzap;

public class UIManager : MonoBehaviour 
{
	public GameObject StorePanel;
	public GameObject SettingsPanel;
	public GameObject PausePanel;
	public GameObject InternetMenu;
	
	/// <summary>
	/// Length in seconds of each fade and of the wait in the panel coroutines, so panels switch
	/// after the fade in.
	/// </summary>
	float fadeout = 0.1f;

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
    
    }
	
	public void StoreOpen()
	{
		Fader.Instance.FadeIn(fadeout).StartCoroutine(this, OpenStore()).FadeOut(fadeout);
		
  		if(Preferences.Instance.Ads != 0)
    		ShowBannerAds();
	}
	
	public void StoreClose()
	{
		// Time is restored before the close coroutine starts; at 0.05 its 0.1 second wait would
		// take 2 real seconds.
		Time.timeScale = 1.0f;
		
		Fader.Instance.FadeIn(fadeout).StartCoroutine(this, CloseStore()).FadeOut(fadeout);
		
  		HideBannerAds();
	}
	
	public void SettingsOpen()
	{
		Fader.Instance.FadeIn(fadeout).StartCoroutine(this, OpenSettings()).FadeOut(fadeout);
		
  		if(Preferences.Instance.Ads != 0)
    		ShowBannerAds();
	}
	
	public void SettingsClose()
	{
		Time.timeScale = 1.0f;
		
		Fader.Instance.FadeIn(fadeout).StartCoroutine(this, CloseSettings()).FadeOut(fadeout);
		
  		HideBannerAds();
	}
	
	public void GamePause()
	{
        // Audio pauses at once, while time slows only after the Pause coroutine's wait.
        AudioListener.pause = true;
		
		Fader.Instance.FadeIn(fadeout).StartCoroutine(this, Pause()).FadeOut(fadeout);
		
  		if(Preferences.Instance.Ads != 0)
    		ShowBannerAds();
	}
	
	public void GameResume()
	{
		Time.timeScale = 1;
        AudioListener.pause = false;
		
		Fader.Instance.FadeIn(fadeout).StartCoroutine(this, Resume()).FadeOut(fadeout);
		
  		HideBannerAds();
	}

	public void OpenGarage()
	{
		// Stores the ambulance position and the GameResume state before loading the garage scene,
		// which VehicleSelection reads to choose the back target.
		GameManager.Instance.CurrentPos = GameObject.FindGameObjectWithTag ("Ambulance").transform.position;
		GameManager.Instance.GameState = "GameResume";
		
		Fader.Instance.FadeIn(1.0f).LoadLevel(2).FadeOut(1.0f);
		
  		if(Preferences.Instance.Ads != 0)
    		ShowBannerAds();
	}
	
	public void CheckInternet ()
	{
	    StartCoroutine (CheckInternet_c());
	}

	/// <summary>
	/// Same pack-string mapping as HUDManager.PurchaseCurrency; unknown strings buy nothing.
	/// </summary>
	public void PurchaseCurrency (string item)
	{
		if(item == "1")
		{
			Soomla.Store.StoreInventory.BuyItem(Soomla.InAppStore.NO_ADS_LTVG.ItemId);
		}
		else if(item == "1000")
		{
			Soomla.Store.StoreInventory.BuyItem(Soomla.InAppStore.ONETHOUSAND_PACK.ItemId);
		}
		else if(item == "5000")
		{
			Soomla.Store.StoreInventory.BuyItem(Soomla.InAppStore.FIVETHOUSAND_PACK.ItemId);
		}
		else if(item == "10000")
		{
			Soomla.Store.StoreInventory.BuyItem(Soomla.InAppStore.TENTHOUSAND_PACK.ItemId);
		}
		else if(item == "50000")
		{
			Soomla.Store.StoreInventory.BuyItem(Soomla.InAppStore.FIFTYTHOUSAND_PACK.ItemId);
		}
	}
	
	IEnumerator CheckInternet_c()
	{
		WWW www = new WWW ("http://www.google.com");
		// The request runs in its own coroutine, so this method's 3 second wait does not bound it.
		StartCoroutine (WaitForRequest (www));
		yield return new WaitForSeconds (3.0f);
	}
	
	IEnumerator WaitForRequest(WWW www)
	{
		// Yielding the request resumes once it finishes; a null error counts as a working
		// connection.
		yield return www;
		
		// check if ur internet working
		if (www.error == null)
		{
			InternetMenu.SetActive(false);
			StoreOpen();
		}
		else 
		{
			print ("Internet Not Available" + www.error);
			InternetMenu.SetActive(true);
		}
	}
	
	IEnumerator OpenStore()
	{
		yield return new WaitForSeconds(fadeout);
		StorePanel.SetActive(true);
		// Time scale is set after the panel appears, so the fade runs at normal speed.
		Time.timeScale = 0.05f;
	}
	IEnumerator CloseStore()
	{
		yield return new WaitForSeconds(fadeout);
		StorePanel.SetActive(false);
	}
	IEnumerator OpenSettings()
	{
		yield return new WaitForSeconds(fadeout);
		SettingsPanel.SetActive(true);
		Time.timeScale = 0.05f;
	}
	IEnumerator CloseSettings()
	{
		yield return new WaitForSeconds(fadeout);
		SettingsPanel.SetActive(false);
	}
	IEnumerator Pause()
	{
		yield return new WaitForSeconds(fadeout);
		Time.timeScale = 0.05f;
		PausePanel.SetActive(true);
	}
	IEnumerator Resume()
	{
		yield return new WaitForSeconds(fadeout);
        PausePanel.SetActive(false);
	}
	
	void ShowBannerAds()
	{
        HZBannerShowOptions opt = new HZBannerShowOptions();
        opt.Position = HZBannerShowOptions.POSITION_TOP;
        HZBannerAd.ShowWithOptions(opt);
	}
	
	void HideBannerAds()
	{
        HZBannerAd.Hide();
	}
}
