/*
 * Registers eight consumable diamond products with Unity IAP and forwards each completed
 * purchase's product id to the GetProduct delegate, which Start subscribes to
 * GameMgr.Instance.GetDia. Completions come from two paths: the ValvirelPurchase success callback
 * handed over in Start, and Unity IAP's ProcessPurchase. Purchase requests go out through
 * DoIapPurchase to ValvirelPurchase. Store initialization results, purchase failures and deferred
 * purchases are shown to the player as tip messages.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

using UnityEngine.UI;

using UnityEngine.Purchasing.Security;

public class StoreClass : MonoBehaviour, IStoreListener
{

    /// <summary>
    /// Store product ids. Each is registered as a consumable in Start and is the string later
    /// passed to GetProduct.
    /// </summary>
    public const string diamonds100 = "100.diamonds";
    public const string diamonds210 = "210.diamonds";
    public const string diamonds340 = "340.diamonds";
    public const string diamonds600 = "600.diamonds";
    public const string diamonds950 = "950.diamonds";
    public const string diamonds2000 = "2000.diamonds";
    public const string diamonds3500 = "3500.diamonds";
    public const string diamonds7500 = "7500.diamonds";

    /// <summary>
    /// Invoked with the purchased product id by both PurchaseSuccessful and ProcessPurchase.
    /// </summary>
    public Action<string> GetProduct;
    //谷歌验证的准备
    private CrossPlatformValidator validator;

    private IStoreController m_Controller;


    /// <summary>
    /// Static handle to the component, null until Start has run.
    /// </summary>
    [HideInInspector]
    public static StoreClass storeClass = null;

    void Start()
    {
        storeClass = this;

        // InitSdk2 returns at once after its first call, so these callbacks are registered only
        // once per run even if Start runs again.
        ValvirelHelper.instance.InitSdk2(PurchaseSuccessful, PurchaseFailed);

        GetProduct += GameMgr.Instance.GetDia;

        // Every product id added here must match an id known to the store.
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);
        builder.AddProduct(diamonds100, ProductType.Consumable);
        builder.AddProduct(diamonds210, ProductType.Consumable);
        builder.AddProduct(diamonds340, ProductType.Consumable);
        builder.AddProduct(diamonds600, ProductType.Consumable);
        builder.AddProduct(diamonds950, ProductType.Consumable);
        builder.AddProduct(diamonds2000, ProductType.Consumable);
        builder.AddProduct(diamonds3500, ProductType.Consumable);
        builder.AddProduct(diamonds7500, ProductType.Consumable);

        // Initialization is asynchronous. The outcome arrives later through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);

    }

    public void PurchaseSuccessful(string productId)
    {
        GetProduct(productId);
    }
    public void PurchaseFailed(string productId)
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region IStoreListener


    /// <summary>
    /// Keeps the controller and registers OnDeferred for purchases the Apple store reports as
    /// deferred.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("OnInitialized");
        // Overall Purchasing system, configured with products for this application.
        m_Controller = controller;
        // Store specific subsystem, for accessing device-specific store features.
        IAppleExtensions m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Billing failed to initialize!");
        // Failure reasons without a case get only the generic log line above.
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log("Billing disabled!");
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log("No products available for purchase!");
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("No products available for purchase!");
                break;
        }
    }

    public void OnPurchaseFailed(UnityEngine.Purchasing.Product i, PurchaseFailureReason p)
    {
        Debug.Log("purchase failed of reason : " + p);
        ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("purchase failed of reason : " + p.ToString());

    }


    /// <summary>
    /// Grants the diamonds before returning. Complete tells Unity IAP the consumable is finished,
    /// so the store will not deliver it again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        GetProduct(e.purchasedProduct.definition.id);
        return PurchaseProcessingResult.Complete;
    }
    #endregion

    private void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
        ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Purchase deferred: " + item.definition.id);
    }

    /// <summary>
    /// Buys through ValvirelPurchase rather than m_Controller. A success comes back through
    /// PurchaseSuccessful.
    /// </summary>
    public void DoIapPurchase(string pId)
    {
        ValvirelPurchase.instance.Pay(pId);
    }
}
