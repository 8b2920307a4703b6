using System;
using UnityEngine;
using UnityEngine.Purchasing;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    /// <summary>
    /// The constant names don't give the amount granted. PRODUCT_10_STARS is "20stars" and adds 20
    /// stars in ProcessPurchase. The id strings must match the product ids set up in each store.
    /// </summary>
    public static string PRODUCT_10_STARS = "20stars";
    public static string PRODUCT_20_STARS = "50stars";
    public static string PRODUCT_100_STARS = "80stars";
    public static string PRODUCT_500_STARS = "110stars";
    public static string PRODUCT_1000_STARS = "150stars";
    public static string PRODUCT_5000_STARS = "200stars";
    public static string PRODUCT_REMOVE_ADS = "touching_remove_ads";

    
    // Use this for initialization
    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            

            // Begin to configure our connection to Purchasing
            InitializePurchasing();
           
        }
        

    }
    

    /// <summary>
    /// The store references are static and outlive this component. A Purchaser created later reuses
    /// an existing connection instead of initializing again.
    /// </summary>
    public void InitializePurchasing()
    {
       
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            
            // ... we are done here.
            return;
            
        }
        

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        //IAP REMOVE ADS

        builder.AddProduct(PRODUCT_REMOVE_ADS, ProductType.NonConsumable);
        
        // Star packs are consumable, so they can be bought repeatedly. Remove-ads is
        // non-consumable, so the store keeps it owned and can deliver it again on restore.
        builder.AddProduct(PRODUCT_10_STARS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_20_STARS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_100_STARS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_500_STARS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_1000_STARS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5000_STARS, ProductType.Consumable);


        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
        

    }


    private bool IsInitialized()
    {
        
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
       
    }

    public void Buy10Stars()
    {
        BuyProductID(PRODUCT_10_STARS);
        
    }

    public void Buy20Stars()
    {
        BuyProductID(PRODUCT_20_STARS);
    }

    public void Buy100Stars()
    {
        BuyProductID(PRODUCT_100_STARS);
    }

    public void Buy500Stars()
    {
        BuyProductID(PRODUCT_500_STARS);
    }

    public void Buy1000Stars()
    {
        BuyProductID(PRODUCT_1000_STARS);
    }

    public void Buy5000Stars()
    {
        BuyProductID(PRODUCT_5000_STARS);
    }
    //remove ads
    public void BuyRemoveAds()
    {
        BuyProductID(PRODUCT_REMOVE_ADS);
    }


    /// <summary>
    /// Every Buy method goes through here. If the store is not initialized, or the id is unknown or
    /// unavailable, this only logs and nothing is bought.
    /// </summary>
    void BuyProductID(string productId)
    {

        // If Purchasing has been initialized ...
        if (IsInitialized())
        {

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
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");
        // IsInitialized reports true only once both of these references are set.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        
    }


    /// <summary>
    /// Nothing retries after this. Purchasing stays unavailable until InitializePurchasing is
    /// called again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Rewards are granted before this method returns Complete, so the store will not deliver this
    /// purchase again. A shopButton and an FBManager must be in the scene when a purchase arrives,
    /// because FindObjectOfType returns null otherwise.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_10_STARS, StringComparison.Ordinal))
        {
            // The star amounts and the logged prices are fixed here and are not read from store
            // metadata. For example, "20stars" logs 0.99 USD.
            FindObjectOfType<shopButton>().OnbuttonShop(20);
            FindObjectOfType<FBManager>().LogPurchasedEvent(1,"20star","20star","USD",0.99f);
        }
        
            // These are separate ifs rather than else-if, but each id is distinct, so a single
            // purchase still grants at most one reward.
            if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_20_STARS, StringComparison.Ordinal))
            {
                FindObjectOfType<shopButton>().OnbuttonShop(50);
                FindObjectOfType<FBManager>().LogPurchasedEvent(1,"50star","50star","USD",1.99f);

        }
        
            if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_100_STARS, StringComparison.Ordinal))
            {
                FindObjectOfType<shopButton>().OnbuttonShop(80);
                FindObjectOfType<FBManager>().LogPurchasedEvent(1,"80star","80star","USD",2.99f);

        }
        
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_500_STARS, StringComparison.Ordinal))
            {
                FindObjectOfType<shopButton>().OnbuttonShop(110);
            FindObjectOfType<FBManager>().LogPurchasedEvent(1,"110star","110star","USD",3.99f);

        }
        
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_STARS, StringComparison.Ordinal))
            {
                FindObjectOfType<shopButton>().OnbuttonShop(150);
            FindObjectOfType<FBManager>().LogPurchasedEvent(1,"150star","150star","USD",4.99f);

        }
        
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5000_STARS, StringComparison.Ordinal))
            {
                FindObjectOfType<shopButton>().OnbuttonShop(200);
            FindObjectOfType<FBManager>().LogPurchasedEvent(1,"200star","200star","USD",5.99f);

        }

            if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_REMOVE_ADS, StringComparison.Ordinal))
            {

                // Remove-ads is recorded only as the Noads preference set to 1.
                PlayerPrefs.SetInt("Noads", 1);
            FindObjectOfType<FBManager>().LogPurchasedEvent(1,"Noads","noads","USD",1.99f);

        }

        // Return a flag indicating wether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        // Every failure reason, not only a user cancellation, is logged as a canceled purchase.
        FindObjectOfType<FBManager>().LogPurchaseCanceledEvent(1.0f);

    }

   
}
