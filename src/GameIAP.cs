using System;

using UnityStandardAssets.ImageEffects;

using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

/// <summary>
/// Sells one consumable coin product through Unity IAP.
/// </summary>
public class GameIAP : MonoBehaviour, IStoreListener
{
	[Header("_____Debug_____")]
	public Text iapDebugText;
	public Text iapDebugConsole;

    /// <summary>
    /// The references are static, so they outlive this instance. A later instance finds them set
    /// and skips initialization.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	/// <summary>
	/// The same string serves as the generic ID and as the store-specific ID for both the Apple and
	/// Google stores.
	/// </summary>
	public static string kProductIDConsumable =      "com.example.game.coins";   // General handle for the consumable product.
    
    // Start is called before the first frame update
    void Start() {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null) {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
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
        builder.AddProduct(kProductIDConsumable, ProductType.Consumable, new IDs(){
            {kProductIDConsumable, AppleAppStore.Name },
            {kProductIDConsumable, GooglePlay.Name },
        });

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class's instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    
    private void UpdateProductMetadata() {
		// May run before initialization completes; both references must be set before products can
		// be read.
		if(m_StoreExtensionProvider == null || m_StoreController == null) return;
        // If the stores throw an unexpected exception, use try..catch to protect my logic here.
        try
        {
            // Look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(kProductIDConsumable);
            
            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(product.metadata.localizedTitle + ": " + product.metadata.isoCurrencyCode + " " + product.metadata.localizedPrice);
            }
        }
        // Complete the unexpected exception handling ...
        catch (Exception e)
        {
            // ... by sharing it with the developer.
            string log = "";
    		log += "Exception thrown when accessing store to look up localized info: " + e.ToString() + "\n";
            Debug.Log(log);
        }
    }

    private bool IsInitialized() { 
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null; 
    }

    /// <summary>
    /// This only starts the purchase. Coins are granted later, in ProcessPurchase.
    /// </summary>
    public void BuyConsumable() {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
		BuyProductID(kProductIDConsumable);
    	Debug.Log("buyConsumable "+kProductIDConsumable);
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
        
        // Runs once the store is ready, so localized price data exists to log.
        UpdateProductMetadata();
    }


    public void OnInitializeFailed(InitializationFailureReason error) {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Grants coins for any delivered product without checking its ID. Returning Complete tells
    /// Unity IAP the transaction is finished and will not be delivered again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {

		var product = args.purchasedProduct;

        Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));
    	Debug.Log("Receipt log : "+product.receipt);
    	Debug.Log("transactionID log : "+product.transactionID);
    	
    	Debug.Log(product.transactionID + " Purchase the item");
		// Each purchase adds a fixed 1000 coins.
		GameSave.coins += 1000;
        // The save happens before Complete is returned, so the grant is persisted before the store
        // closes the transaction.
        GameSave.Save();
        // The coin counter animates from 0 up to the new total over 1 s, rather than from the old
        // value.
        LeanTween.value(0, GameSave.coins, 1f).setOnUpdate(x => UIManager.Instance.playerInfo.text_coins.text = Mathf.FloorToInt(x).ToString()).setEaseInOutBack();

        
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
        // Logs the store-specific ID, which can differ from definition.id on other setups.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

        Debug.Log("onPurchAse fail.");
    }
}
