using System;
using System.Text;

using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

/// <summary>
/// Drives the store panel. Entries are matched by their position in productUIs, and that position
/// also indexes Singleton.prices and Singleton.maxBuyCount.
/// </summary>
public class StoreGame : MonoBehaviour, IStoreListener
{
	[Header("_____Panels_____")]
	public GameObject panel;
	public PlayerBehavior playerController;
	public GameObject panelNotCoins;
	[Header("_____Products_____")]
	public ProductUI[] productUIs;

    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    // Start is called before the first frame update
    void Start()    {
        // Runs before InitializePurchasing, so on iOS the product IDs are already swapped when
        // products are registered.
        foreach (ProductUI productUI in productUIs)
            productUI.PlatformInit();
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null) {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }
    
    public void OpenStore(bool isActive) {
    	panel.SetActive(isActive);
    	UpdateUI();
    }
    
    private void UpdateUI() {
    	for(int i = 0; i < productUIs.Length; i++) {
    		productUIs[i].title.text = productUIs[i].id;
    		productUIs[i].description.text = "It's worth the price, just buy it!!";
    		// prices[i] is read by the same index as productUIs, so prices needs at least as many
    		// entries.
    		productUIs[i].price.text = "$" + Singleton.prices[i];
    	}
    }

    /// <summary>
    /// id indexes both maxBuyCount and prices. maxBuyCount sets how many weapons are processed: a
    /// count of 2 covers the first two, and the third decrements it below 0 and stops the loop.
    /// </summary>
    public void BuyByCoins(int id) {
    	panelNotCoins.SetActive(false);
    	int countId = id;
    	int count = Singleton.maxBuyCount[countId];
    	if(GameSave.coins >= Singleton.prices[countId]) {
	    	foreach(AdditionalWeapon aw in playerController.additionalWeapons) {
	    		if(--count < 0) break;
	    		// For each weapon, the first empty slot is filled. If a filled slot is met while
	    		// the last slot is filled, the last slot is cleared instead.
	    		for(int i = 0; i < aw.isExist.Length; i++) {
	    			if(aw.isExist[i] == false) {
	    				aw.isExist[i] = true;
	    				break;
	    			} else if(aw.isExist[aw.isExist.Length-1] == true) {
	    				aw.isExist[aw.isExist.Length-1] = false;
	    				break;
	    			}
	    		}
	    	}
	    	// Syncs the bullet objects to the flags, so bullets needs at least isExist.Length
	    	// entries.
	    	foreach(AdditionalWeapon aw in playerController.additionalWeapons) {
		    	for(int i = 0; i < aw.isExist.Length; i++) {
	    			aw.bullets[i].gameObject.SetActive(aw.isExist[i]);
	    		}
	    	}
	    	// The slot state is stored in PlayerPrefs separately from GameSave.
	    	PlayerPrefs.SetString("isExistSaved",playerController.GetIsExistString());
	    	
	    	GameSave.coins -= Singleton.prices[countId];
	    	
	    	GameSave.Save(); // Save data
        	LeanTween.value(0, GameSave.coins, 0.5f)
        		.setOnUpdate(x => UIManager.Instance.playerInfo.text_coins.text = Mathf.FloorToInt(x).ToString())
        		.setEaseInOutBack();
	    } else panelNotCoins.SetActive(true);
    }
    
    public void InitializePurchasing() {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        for(int i = 1; i < productUIs.Length - 2; i++)
	        builder.AddProduct(productUIs[i].id, ProductType.Consumable, new IDs(){
	            {productUIs[i].id, AppleAppStore.Name },
	            {productUIs[i].id, GooglePlay.Name },
	        });
        // Index 0 is registered as non-consumable.
        builder.AddProduct(productUIs[0].id, ProductType.NonConsumable, new IDs(){
            {productUIs[0].id, AppleAppStore.Name },
            {productUIs[0].id, GooglePlay.Name },
        });
        
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class's instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized() { 
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null; 
    }


    /// <summary>
    /// countId indexes productUIs, so it must be below productUIs.Length.
    /// </summary>
    public void BuyConsumable(int countId) {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
    	BuyProductID(productUIs[countId].id);
    }
    
    private void BuyProductID(string productId) {
        // If Purchasing has been initialized ...
        if (IsInitialized()) {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase\n");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.\n");
        }
    }
    
    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error) {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        // A product has been purchased by this user.
    	PlayerPrefs.SetString("GameIAP","true");
    	for(int i = 0; i < productUIs.Length; i++) {
    		
            // Matching uses the platform-adjusted id with ordinal comparison.
            if (String.Equals(args.purchasedProduct.definition.id, productUIs[i].id, StringComparison.Ordinal))
            {
            	// Index 0 removes ads: the banner is hidden, ads are switched off, and the panel
            	// closes.
            	if(i==0) //remove ads
            	{
            		Analytics.ins.BoughtGemsForMoney("remove_ad");
                	GameAnalytics.LogStoreEvent(GameAnalytics.StoreAction.BuyItem, 199);
					GameAnalytics.LogBuyItemEvent("remove_ad", "iap", 199, GameAnalytics.userId);
            		Analytics.ins.LogEventFunction ("remove_ad");

            		RewardedAdmob.ins.RemoveBanner();
            		RewardedAdmob.ins.showAds = false;
            		OpenStore(false);

            		break;
            	}
            	else if(i==9) //coins
            	{
            		Analytics.ins.BoughtGemsForMoney("10 coins");
            		GameAnalytics.LogStoreEvent(GameAnalytics.StoreAction.BuyItem, 999);
					GameAnalytics.LogBuyItemEvent("10 coins", "gems", 999, GameAnalytics.userId);
            		GameAnalytics.LogResourceEvent (GameAnalytics.ResourceAction.Source, GameAnalytics.ResourceCurrency.gems, 99, "10 coins", "paid");
            		Analytics.ins.LogEventFunction ("remove_ad");
            		// Index 9 adds twice prices[8] in coins.
            		GameSave.coins += Singleton.prices[8] * 2;
            		OpenStore(false);
            		break;	
            	} else if(i==7 ) //coins
            	{
            		Analytics.ins.BoughtGemsForMoney("800 coins");
            		GameAnalytics.LogStoreEvent(GameAnalytics.StoreAction.BuyItem, 499);
					GameAnalytics.LogBuyItemEvent("800 coins", "gems", 499, GameAnalytics.userId);
            		GameAnalytics.LogResourceEvent (GameAnalytics.ResourceAction.Source, GameAnalytics.ResourceCurrency.gems, 40, "800 coins", "paid");
            		Analytics.ins.LogEventFunction ("remove_ad");
            		GameSave.coins += Singleton.prices[7] * 2;
            		OpenStore(false);
            		break;	
            	} else if(i==8 ) //coins
            	{
            		Analytics.ins.BoughtGemsForMoney("5000 coins");
            		GameAnalytics.LogStoreEvent(GameAnalytics.StoreAction.BuyItem, 1999);
					GameAnalytics.LogBuyItemEvent("5000 coins", "gems", 1999, GameAnalytics.userId);
            		GameAnalytics.LogResourceEvent (GameAnalytics.ResourceAction.Source, GameAnalytics.ResourceCurrency.gems, 150, "5000 coins", "paid");
            		Analytics.ins.LogEventFunction ("remove_ad");
            		GameSave.coins += Singleton.prices[7] * 2;
            		OpenStore(false);
            		break;	
            	}
            	// Reached only for matched indices without a branch above. It records a
            	// per-product flag.
            	PlayerPrefs.SetString("GameIAP"+productUIs[i].id,"true");
        		Analytics.ins.BoughtGemsForMoney(PlayerPrefs.GetString("GameIAP"+productUIs[i].id, "not yet"));
            }
        }
        // Runs after the loop for every purchase, including unmatched IDs, before Complete is
        // returned.
        GameSave.Save(); // Save data
        // The counter animates from 0 to the new total over 1 s.
        LeanTween.value(0, GameSave.coins, 1f).setOnUpdate(x => UIManager.Instance.playerInfo.text_coins.text = Mathf.FloorToInt(x).ToString()).setEaseInOutBack();
        
        string log = "";
    	log += "ProcessPurchase args.purchasedProduct.definition.id : "+args.purchasedProduct.definition.id;
    	Debug.Log(log);


        Analytics.ins.LogEventFunction ("purchase_"+args.purchasedProduct.definition.id);

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		// Failure events are bucketed by play count. Counts 0–4 each get their own event, and 5 or
		// more share "onPurchaseFail_5".
		if(UIManager.playTimes < 5) Analytics.ins.LogEventFunction ("onPurchaseFail_"+UIManager.playTimes);
		else Analytics.ins.LogEventFunction ("onPurchaseFail_5");
    }
}
