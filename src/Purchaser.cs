/*
 * Connects Unity IAP to the in-game diamond balance. Start calls InitializePurchasing, which
 * registers three consumable products and starts asynchronous initialization. OnInitialized then
 * stores the controller and extension provider in static fields shared by every instance. A buy
 * request checks that the product is available before initiating it. The store later calls
 * ProcessPurchase, which credits diamonds by product id, or OnPurchaseFailed. The class also
 * handles in-game gold/diamond exchanges and enables their buttons each frame from
 * CurrencyTracker's cached balances.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// Purchaser - class that is used for in app purchasing system
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{

	/// <summary>
	/// These ids must match the product ids configured in the store.
	/// </summary>
	public static string smallDiamondPack = "small.diamond.pack";
	public static string mediumDiamondPack = "medium.diamond.pack";
	public static string bigDiamondPack = "big.diamond.pack";

    public Button exchangeGold;
    public Button exchangeDiamonds;
    public AudioSource audioSource;

    private static IStoreController m_StoreController;          
    private static IExtensionProvider m_StoreExtensionProvider;

    void Start()
    {
        // The controller is static, so an earlier instance's successful initialization is reused
        // here.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		builder.AddProduct(smallDiamondPack, ProductType.Consumable);
		builder.AddProduct(mediumDiamondPack, ProductType.Consumable);
		builder.AddProduct(bigDiamondPack, ProductType.Consumable);

		// Initialization finishes later through OnInitialized or OnInitializeFailed. Until it
		// succeeds, buy requests only log a failure.
		UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {        
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    
    public void BuySmallDiamondPack() // 200.00
    {
        // The click sound plays whether or not a purchase was actually started.
        BuyProductID(smallDiamondPack);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
    }

	public void BuyMediumDiamondPack()
	{
		BuyProductID(mediumDiamondPack);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
	}

	public void BuyBigDiamondPack()
	{
		BuyProductID(bigDiamondPack);
        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
	}

    void BuyProductID(string productId)
    {        
        if (IsInitialized())
        {            
            // WithID yields null for an id that wasn't registered in the builder.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The outcome arrives later through ProcessPurchase or OnPurchaseFailed, not as a
                // return value.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases()
    {        
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restoring transactions is attempted only on iOS and macOS players.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
                {                    
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {        
        Debug.Log("OnInitialized: PASS");
        
        // IsInitialized needs both values, so buy and restore calls work only after this callback.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		// Ordinal comparison matches ids exactly, case-sensitively, and each pack id maps to a
		// fixed diamond amount.
		if (String.Equals(args.purchasedProduct.definition.id, smallDiamondPack, System.StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			CurrencyTracker.AddDiamonds(200);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, mediumDiamondPack, System.StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			CurrencyTracker.AddDiamonds(650);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, bigDiamondPack, System.StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			CurrencyTracker.AddDiamonds(1200);
		}
		else
		{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Complete is returned for every id, including unrecognized ones, which tells the store
		// the transaction is finished.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

    /// <summary>
    /// Rate: one diamond for 1000 gold. Update enables the button only when at least one diamond is
    /// cached.
    /// </summary>
    public void ExchangeGold()
    {
        CurrencyTracker.UseDiamonds(1);
        CurrencyTracker.AddGold(1000);

        audioSource.PlayOneShot(audioSource.clip, PlayerPrefsManager.GetSoundVolume());
	}

	/// <summary>
	/// Rate: 500 gold for one diamond. UseGold floors the gold balance at 0.
	/// </summary>
	public void ExchangeDiamonds()
	{
        CurrencyTracker.UseGold(500);
        CurrencyTracker.AddDiamonds(1);
    }

    private void Update()
    {
        // These read CurrencyTracker's static values, which its own Update refreshes. Depending on
        // update order, they may reflect the previous frame's balances.
        exchangeGold.interactable = CurrencyTracker.currentDiamonds >= 1;
        exchangeDiamonds.interactable = CurrencyTracker.currentGold >= 500;
    }
}
