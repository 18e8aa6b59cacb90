/*
 * Passes purchase requests and price queries from Unity to an Android Java helper class through
 * static calls. Start keeps the static instance, creates the class handle and schedules SDK
 * initialization after delayTime seconds. The result methods forward a product id to whichever
 * callbacks the latest InitDelegate call chose.
 */
using System;
using UnityEngine;

public class ValvirelPurchase : MonoBehaviour {

    public static ValvirelPurchase instance;
    public static float delayTime = 0f;

    private AndroidJavaClass androidInstance;

    private void Start() {
        instance = this;
        Debug.Log("ValvirelPurchase Start.");
        if (!inited) {
            androidInstance = new AndroidJavaClass("com.midavik.valvirel.PurchaseHelper");
            // Invoke finds the method by name, so renaming init breaks the delayed call.
            // androidInstance is created only here, so every other call needs Start to have run.
            Invoke("init", delayTime);
        }
    }

    private void init() {
        androidInstance.CallStatic("initSdk");
    }

    public void checkOrders() {
        androidInstance.CallStatic("checkOrders");
    }

    public String getI18nPrice(String productId) {
        String price_i18n = androidInstance.CallStatic<String>("getI18nPrice", productId);
        return price_i18n;
    }

    public String getI18nPriceI(int productId) {
        String price_i18n = androidInstance.CallStatic<String>("getI18nPrice", productId + "");
        return price_i18n;
    }

    public String getI18nPriceGold(int productId) {
        // The id is offset before conversion: getI18nPriceGold(2) asks for "7", and
        // getI18nPriceCash(2) asks for "1".
        String price_i18n = androidInstance.CallStatic<String>("getI18nPrice", (productId+5)+"");
        return price_i18n;
    }

    public String getI18nPriceCash(int productId) {
        String price_i18n = androidInstance.CallStatic<String>("getI18nPrice", (productId - 1) + "");
        return price_i18n;
    }

    public int getProductValue(String productId) {
        int value = androidInstance.CallStatic<int>("getProductValue", productId);

        return value;
    }



    public void Pay() {
        Debug.Log("ValvirelPurchase Pay.");
    }

    private Action<string> successCallback3;
    private Action<string> failedCallback3;
    /// <summary>
    /// The default of 1 matches neither result branch, so results are ignored until InitDelegate2
    /// or InitDelegate3 runs; the later call wins.
    /// </summary>
    private int payMethod = 1; //2=int, 3=delegate

    public void InitDelegate3(Action<string> success, Action<string> failed) {
        this.successCallback3 = success;
        this.failedCallback3 = failed;
        this.payMethod = 3;
    }

    public void InitDelegate2(Action<int, int> callback) {
        this.intCallback = callback;
        this.payMethod = 2;
    }

    private Action priceNotifyCallback;

    public void InitProductPriceGot(Action c) {
        this.priceNotifyCallback = c;
    }

    public void Pay(string productId) {
		Debug.Log("ValvirelPurchase Pay " + productId);
		androidInstance.CallStatic("order", productId);
	}

    


	public void Exit() {
        androidInstance.CallStatic("exit");
	}

	private Action<int,int> intCallback;

	public void Pay(int productId) {
		Pay(productId.ToString());
	}
	
    public void OnPurchaseSuccess(string productId) {
        if (payMethod == 3) {
            this.successCallback3(productId);
        } else if (payMethod == 2) {
            // Mode 2 reports 1 for success and 2 for failure, with the id parsed as an int. A
            // non-numeric id makes int.Parse throw.
            this.intCallback(1, int.Parse(productId));
        }
    }

    public void OnPurchaseFailed(string productId) {
        if (payMethod == 3) {
            this.failedCallback3(productId);
        } else if (payMethod == 2) {
            this.intCallback(2, int.Parse(productId));
        }
    }

    public void OnProductPriceGot(string s) {

        if (this.priceNotifyCallback != null) {
            priceNotifyCallback();
        }
    }

    private bool inited = false;
}
