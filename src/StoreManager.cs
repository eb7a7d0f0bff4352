/*
 * Initializes the Soomla store with the InAppStore catalog and subscribes handlers to its events.
 * Only market purchases change game state: the no-ads item turns ads off and removes the banner,
 * and each money pack adds its amount to Preferences.Instance.Money and refreshes the HUD. Every
 * handler logs to the console and appends to eventLog.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// Entries are appended with no separator and never reset, e.g.
    /// "&lt;nothing&gt;OnStoreControllerInitializedOnMarketPurchaseStarted: money_1000".
    /// </summary>
    string eventLog = "<nothing>";

    // Use this for initialization
    void Start()
    {
        SoomlaStore.Initialize(new Soomla.InAppStore());
        
        StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase += OnMarketPurchase;

        StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
        StoreEvents.OnItemPurchased += OnItemPurchased;
        StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
        StoreEvents.OnUnexpectedStoreError += OnUnexpectedStoreError;
    }

    public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnMarketPurchaseStarted: " + pvi.ItemId);
        eventLog += "OnMarketPurchaseStarted: " + pvi.ItemId;
    }

    public void OnMarketPurchase(PurchasableVirtualItem pvi, string item, Dictionary<string, string> parameters)
    {
        Debug.Log("OnMarketPurchase: " + pvi.ItemId);
        // Purchases are matched by item id against the InAppStore constants, and an id with no
        // branch is only logged.
        if (pvi.ItemId == Soomla.InAppStore.NO_ADDS_PRODUCT_ID)
        {
            Debug.Log("Test Purchased Successfully !");
            // Ads set to 0 stops MobileAds from showing the banner on later starts, and Destroy
            // removes the banner on screen now.
            Preferences.Instance.Ads = 0;
            Heyzap.HZBannerAd.Destroy();

        }
        else if (pvi.ItemId == Soomla.InAppStore.MONEY_THOUSAND_PRODUCT_ID)
        {
            Debug.Log("Test Purchased 1000 !");
            // These amounts are written separately from the pack sizes in InAppStore, so a pack
            // change needs both places updated.
            Preferences.Instance.Money += 1000;
            // Refreshes the HUD from Preferences, which needs an object tagged UC with a
            // HUDManager in the scene when the purchase completes.
            GameObject.FindGameObjectWithTag("UC").GetComponent<HUDManager>().GetData();
        }
        else if(pvi.ItemId == Soomla.InAppStore.MONEY_FIVETHOUSAND_PRODUCT_ID)
        {
            Debug.Log("Test Purchased 5000 !");
            Preferences.Instance.Money += 5000;
            GameObject.FindGameObjectWithTag("UC").GetComponent<HUDManager>().GetData();
        }
        else if(pvi.ItemId == Soomla.InAppStore.MONEY_TENTHOUSAND_PRODUCT_ID)
        {
            Debug.Log("Test Purchased 10,000 !");
            Preferences.Instance.Money += 10000;
            GameObject.FindGameObjectWithTag("UC").GetComponent<HUDManager>().GetData();
        }
        else if(pvi.ItemId == Soomla.InAppStore.MONEY_FIFTYTHOUSAND_PRODUCT_ID)
        {
            Debug.Log("Test Purchased 50,000 !");
            Preferences.Instance.Money += 50000;
            GameObject.FindGameObjectWithTag("UC").GetComponent<HUDManager>().GetData();
        }


        eventLog += "OnMarketPurchase: " + pvi.ItemId;
    }

    public void OnItemPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
        eventLog += "OnItemPurchaseStarted: " + pvi.ItemId;
    }

    public void OnItemPurchased(PurchasableVirtualItem pvi, string item)
    {
        Debug.Log("OnItemPurchased: " + pvi.ItemId);
        eventLog += "OnItemPurchased: " + pvi.ItemId;
    }

    public void OnSoomlaStoreInitialized()
    {
        Debug.Log("OnStoreControllerInitialized");
        eventLog += "OnStoreControllerInitialized";
    }

    public void OnUnexpectedStoreError(int err)
    {
        Debug.Log("OnUnexpectedErrorInStore" + err);
        eventLog += "OnUnexpectedErrorInStore" + err;
    }   
}
