/*
 * Bridges the game to a native Android side. The overloaded CallJavaFunc methods forward static
 * calls by name, and the InApp methods call instance methods for billing setup and purchases.
 * Handlers that take string arguments store the returned volume, country and leaderboard values in
 * public fields, or log billing results. GetInstance creates one shared component lazily. The
 * static forwards do nothing while JavaClass is null, and the InApp calls need ActiveJavaClass to
 * hold a Java reference.
 */
using UnityEngine;
using System;
using LitJson;

public class AndroidManager : MonoBehaviour
{   

    private AndroidJavaClass JavaClass = null;
    private AndroidJavaObject ActiveJavaClass = null;

	static AndroidManager instance;

	public int volumIndex = 0;
    /// <summary>
    /// Stays false until a country value arrives, so the default in Country applies only before
    /// that.
    /// </summary>
    public bool IsCountry = false;
    public long Point = 0;
    public string Country = "ko";
    public string username;

	/// <summary>
	/// The first call creates a GameObject carrying this component. Unity treats a destroyed
	/// component as null, so a call after destruction creates a fresh one.
	/// </summary>
	public static AndroidManager GetInstance()
	{
		if(instance == null)
		{
			instance = new GameObject("AndroidManager").AddComponent<AndroidManager>();

			return instance;
		}

		return instance;
	}
    void Awake()
    {
		if (Application.platform == RuntimePlatform.Android)
        {
        }
    }

	public void CallJavaFunc(string FuncName)
    {
        if (JavaClass == null)
            return;

        JavaClass.CallStatic(FuncName);
    }

	public void CallJavaFunc(string FuncName, int division)
	{
		if (JavaClass == null)
			return;

		JavaClass.CallStatic(FuncName, division);
	}

	public void CallJavaFunc(string FuncName, string value)
	{
		if (JavaClass == null)
			return;

		JavaClass.CallStatic(FuncName, value);
	}

	public void ReturnCallVolumeFunc(string volume)
	{

		// Convert.ToInt32 throws FormatException for text that is not a number; for example, "7"
		// gives 7.
		volumIndex = Convert.ToInt32(volume);

	}

    public void ReturnCallCountryFunc(string country)
    {
        IsCountry = true;
        Country = country;
    }

    public void ReturnLearderboardPoint(string point)
    {
        Point = Convert.ToInt64(point);
    }

    public void InAppInit(bool bDebug = true)
    {
        string keyString = string.Empty;

        ActiveJavaClass.Call("InAppInit_U", keyString, bDebug);
    }

    void InAppInitResult_J(string strResult)
    {
        Debug.Log("InApp Init " + strResult);
    }
    public void InAppBuyItem(string strItemId)
    {
        ActiveJavaClass.Call("InAppBuyItem_U", strItemId);
    }

    void InAppBuyItemResult_J(string strResult)
    {
        int iResult = Convert.ToInt32(strResult);

        // Only -1005 is logged as a cancel; every other code, including 0, is logged as a failure.
        switch (iResult)
        {
            case -1005:
                Debug.Log("InAppBuyItem Cancel");
                break;
            default:
                Debug.Log("InAppBuyItem Failed");
                break;
        }
    }


    void InAppConsumeResult_J(string strResult)
    {
        JsonBase64Data kBase64 = new JsonBase64Data();
        kBase64.FromString(strResult);
        string strOrderId;
        string strAppId;
        string strPurchaseData;
        string strSignature;

        // A Result of 0 reads the four purchase fields, but only the order id and the Sku value
        // reach the log.
        int iResult = kBase64.GetValueInt("Result");
        switch (iResult)
        {
            case 0:
                {
                    strOrderId = kBase64.GetValueString("OrderId");
                    strAppId = kBase64.GetValueString("Sku");
                    strPurchaseData = kBase64.GetValueString("purchaseData");
                    strSignature = kBase64.GetValueString("signature");
                    Debug.Log("InAppConsume Success."+strOrderId+strAppId);
                }
                break;
            default:
                Debug.Log("InAppConsume Failed");
                break;
        }

        kBase64 = null;
    }

    // Use this for initialization
    void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
