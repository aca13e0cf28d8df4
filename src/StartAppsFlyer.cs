/*
 * Configures the AppsFlyer SDK in Start and exposes public methods. Each method reports one
 * fixed-price in-app event in USD with quantity 1. The methods differ only in revenue and event
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartAppsFlyer : MonoBehaviour
{
    void Start()
    {
        // The key is set before init, and init receives the same key again plus the callback
        // object name as a string.
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setIsDebug(true);
        
        AppsFlyer.setAppID ("YOUR_APP_ID");
        AppsFlyer.init ("YOUR_APPSFLYER_DEV_KEY","AppsFlyerTrackerCallbacks");
        string sdk_id = AppsFlyer.getAppsFlyerId();
    }
    public void purchaseEventByApssFlyer2()
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        // All values in this dictionary are strings, so revenue is passed as text such as "1.99"
        // rather than as a number.
        eventValue.Add("af_currency", "USD");
        eventValue.Add("af_revenue", "1.99");
        eventValue.Add("af_quantity", "1");


        AppsFlyer.trackRichEvent("af_purchase", eventValue);
        Debug.Log("Bought2");
    }
    public void purchaseEventByApssFlyer4()
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_currency", "USD");
        eventValue.Add("af_revenue", "3.99");
        eventValue.Add("af_quantity", "1");


        AppsFlyer.trackRichEvent("af_purchase", eventValue);
        Debug.Log("Bought4");
    }
    public void purchaseEventByApssFlyer5()
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_currency", "USD");
        eventValue.Add("af_revenue", "4.99");
        eventValue.Add("af_quantity", "1");


        // Unlike its neighbours, this method reports af_start_trial rather than af_purchase, at
        // 4.99.
        AppsFlyer.trackRichEvent("af_start_trial", eventValue);
        Debug.Log("Bought5");
    }
    public void purchaseEventByApssFlyer6()
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_currency", "USD");
        eventValue.Add("af_revenue", "5.99");
        eventValue.Add("af_quantity", "1");


        AppsFlyer.trackRichEvent("af_purchase", eventValue);
        Debug.Log("Bought8");
    }
    public void purchaseEventByApssFlyer_RemoveAds()
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_currency", "USD");
        eventValue.Add("af_revenue", "1.99");
        eventValue.Add("af_quantity", "1");


        // Reported as af_subscribe at 1.99, and unlike the other methods it writes no debug log.
        AppsFlyer.trackRichEvent("af_subscribe", eventValue);
    }
}
