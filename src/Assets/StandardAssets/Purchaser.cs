// Unity Purchasing
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class Purchaser : SingletonMonoBehaviour<Purchaser>, IStoreListener
{

    public enum ePurchaserStatus
    {
        Plan1,
        Plan2,
        Plan3,
        PackA,
        PackB,
        PackC
    };

    // Product identifiers for you products
    // Unity IAP's broad category of an In-App Purchase item.
    public static string kProductIDNonConsumablePlan1 = "plan1";
    /// <summary>
    /// These ids must match the product ids registered in the store exactly. ProcessPurchase
    /// compares them ordinally.
    /// </summary>
    public static string kProductIDNonConsumablePlan2 = "plan2";
    public static string kProductIDNonConsumablePlan3 = "plan3";
    public static string kProductIDNonConsumablePackA = "packa";
    public static string kProductIDNonConsumablePackB = "packb";
    public static string kProductIDNonConsumablePackC = "packc";
    // ここの文字列はストア上に登録されたプロダクトIDの文字列

    private static IStoreController m_StoreController;          // Unity IAPシステムへのアクセス。
    /// <summary>
    /// These are static, so a second Purchaser instance sees the existing controller and skips
    /// initialization in Start.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider; // A platform-specific subsystem.
    private static System.Action<bool> onTransactionsRestored;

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



    /**
     * Unity IAPの初期化
     * */
    public void InitializePurchasing()
    {
        // すでに初期化済みか確認
        if (IsInitialized())
        {
            // UnityPurchasing.Initialize must run only once. The result arrives later through
            // OnInitialized or OnInitializeFailed.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());


        // 非消費性プロダクトの定義
        builder.AddProduct(kProductIDNonConsumablePlan1, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumablePlan2, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumablePlan3, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumablePackA, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumablePackB, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumablePackC, ProductType.NonConsumable);

        // プロダクトのリストを定義できたら、初期化する。
        // 結果はOnInitializedやOnInitializeFailedコールバックで得られる。
        UnityPurchasing.Initialize(this, builder);
    }

    /**
     * IAPを開始する前に、この関数で確認する。
     * */
    public bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /**
     * 購入ボタンをおした時の処理。
     * */
    public void BuyNonConsumable(ePurchaserStatus s)
    {
        // Buy the non-consumable product using its general identifier. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
        if(s == ePurchaserStatus.Plan1)
        {
            // An enum value with no branch here does nothing.
            BuyProductID(kProductIDNonConsumablePlan1);
        }else if(s == ePurchaserStatus.Plan2)
        {
            BuyProductID(kProductIDNonConsumablePlan2);
        }else if (s == ePurchaserStatus.Plan3)
        {
            BuyProductID(kProductIDNonConsumablePlan3);
        }else if (s == ePurchaserStatus.PackA)
        {
            BuyProductID(kProductIDNonConsumablePackA);
        }else if (s == ePurchaserStatus.PackB)
        {
            BuyProductID(kProductIDNonConsumablePackB);
        }else if (s == ePurchaserStatus.PackC)
        {
            BuyProductID(kProductIDNonConsumablePackC);
        }
    }

    /**
     * プロダクトの購入
     * */
    private void BuyProductID(string productId)
    {

        // UnityPurchasingの初期化後に行う。
        if (IsInitialized())
        {
            // 該当のproductをid経由から取得
            Product product = m_StoreController.products.WithID(productId);

            // 取得出来たか確認し、かつ、購入可能かcheck
            if (product != null && product.availableToPurchase)
            {
                // This only starts the purchase. Entitlement is granted in ProcessPurchase, and a
                // failure goes to OnPurchaseFailed.
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                // 該当プロダクトがないか、購入できない。
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            // Unity IAPが初期化されていない。
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // Unity IAPの初期化状況を確認
        if (!IsInitialized())
        {
            // まだ終わってない。
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // プラットフォームに応じて分岐
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // The callback's result only reports whether the request finished. Each restored
            // product comes back through ProcessPurchase, so the CompleteXxx methods may run again
            // for items already owned.
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();


            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in the Action<bool> below
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then no purchases
                // are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            // サポート外プラットフォーム
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    /**
     * プロダクトの価格表示用文字列を取得する。
     * */
    public string GetPrice(ePurchaserStatus s)
    {
        if (!IsInitialized())
        {
            // The store isn't ready yet, so a placeholder is shown instead of a price.
            return "???";
        }

        string price;
        if (s == ePurchaserStatus.Plan1)
        {
            price = m_StoreController.products.WithID(kProductIDNonConsumablePlan1).metadata.localizedPriceString;
        }else if (s == ePurchaserStatus.Plan2)
        {
            price = m_StoreController.products.WithID(kProductIDNonConsumablePlan2).metadata.localizedPriceString;
        }else if (s == ePurchaserStatus.Plan3)
        {
            price = m_StoreController.products.WithID(kProductIDNonConsumablePlan3).metadata.localizedPriceString;
        }else if (s == ePurchaserStatus.PackA)
        {
            price = m_StoreController.products.WithID(kProductIDNonConsumablePackA).metadata.localizedPriceString;
        }else if (s == ePurchaserStatus.PackB)
        {
            price = m_StoreController.products.WithID(kProductIDNonConsumablePackB).metadata.localizedPriceString;
        }else
        {
            // Any enum value not matched above reads the PackC price.
            price = m_StoreController.products.WithID(kProductIDNonConsumablePackC).metadata.localizedPriceString;
        }
        return price;
    }

    //  
    // --- IStoreListener
    //
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Unity IAPのObjectを取得する。
        m_StoreController = controller;
        // platform-specific sessionのため
        m_StoreExtensionProvider = extensions;

    }

    /// <summary>
    /// The controller stays null here, so every later buy or restore logs a failure and GetPrice
    /// returns "???".
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasingの初期化が失敗した
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // プロダクトごとに処理を分ける。

        if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumablePlan1, System.StringComparison.Ordinal))
        {
            SingletonMonoBehaviour<ChargeManger>.Instance.CompletePlan1();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumablePlan2, System.StringComparison.Ordinal))
        {
            SingletonMonoBehaviour<ChargeManger>.Instance.CompletePlan2();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumablePlan3, System.StringComparison.Ordinal))
        {
            SingletonMonoBehaviour<ChargeManger>.Instance.CompletePlan3();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumablePackA, System.StringComparison.Ordinal))
        {
            SingletonMonoBehaviour<ChargeManger>.Instance.CompletePackA();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumablePackB, System.StringComparison.Ordinal))
        {
            SingletonMonoBehaviour<ChargeManger>.Instance.CompletePackB();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumablePackC, System.StringComparison.Ordinal))
        {
            SingletonMonoBehaviour<ChargeManger>.Instance.CompletePackC();
        }
        else
        {
            // いずれのproductにも当てはまらない。
        }
        // Complete tells Unity IAP the transaction is finished, even for an unmatched id, so the
        // store won't redeliver it.
        return PurchaseProcessingResult.Complete;
    }

    // 購入失敗した際の処理
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // アラートを表示
        Soltenix.Utils.NativeMessenger.ShowToast(ConstUtil.Error.PurchaserError);
    }
}
