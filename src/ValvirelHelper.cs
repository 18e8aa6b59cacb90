/*
 * Creates one persistent ValvirelPurchase component on demand and gives it the caller's callbacks.
 * InitSdk2 and InitSdk share the isInited flag, so only the first call to either method does
 * anything. If a GameObject named ValvirelPurchase already exists, valvirel is left unset and no
 * callbacks are registered. setProductPriceGotCallback has an effect only after that component has
 * been created.
 */
using System;



using UnityEngine;
using UnityEngine.Purchasing;


public class ValvirelHelper
{
    public static ValvirelHelper instance = new ValvirelHelper();
    public ValvirelPurchase valvirel;
    bool isInited = false;

    public ValvirelHelper()
    {
    }

    public void InitSdk2(System.Action<string> success, System.Action<string> failed)
    {
        if (isInited)
            return;

        // Sets the shared static delay before the component is created.
        ValvirelPurchase.delayTime = 0;

        isInited = true;

        GameObject go = GameObject.Find("ValvirelPurchase");
        if (go == null)
        {
            go = new GameObject("ValvirelPurchase");
            go.AddComponent<ValvirelPurchase>();
            // Keeps the purchase object alive across scene loads.
            GameObject.DontDestroyOnLoad(go);
            valvirel = go.GetComponent<ValvirelPurchase>();
            valvirel.InitDelegate3(success, failed);
        }
    }

    public void setProductPriceGotCallback(System.Action act)
    {
        if (valvirel != null)
        {
            valvirel.InitProductPriceGot(act);
        }
    }



    public void InitSdk(System.Action<int, int> callback)
    {
        if (isInited)
            return;

        isInited = true;

        GameObject go = GameObject.Find("ValvirelPurchase");
        if (go == null)
        {
            go = new GameObject("ValvirelPurchase");
            go.AddComponent<ValvirelPurchase>();
            GameObject.DontDestroyOnLoad(go);
            valvirel = go.GetComponent<ValvirelPurchase>();
            valvirel.InitDelegate2(callback);
        }
    }


}
