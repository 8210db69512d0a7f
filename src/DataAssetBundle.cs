/*
 * Holds one asset bundle, loaded either by download through the game manager's AssetLoadManager or
 * from a Base64 string, and exposes its progress and a loaded flag for polling.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;



public class DataAssetBundle : MonoBehaviour, IAsyncLoader
{

    public AssetBundle AssetBundleData { get; private set; }
    public bool IsLoaded { get; set; }
    public float LoadProgress { get; private set; }
    public float PastProgress { get; set; }

    public void LoadAssetBundle(string url, int Version = -1)
    {
        Singleton<GameManager>.Instance.AssetLoadManager.LoadFromWww(url, Version, (progress) =>
        {
            LoadProgress = progress;
        },
        (www) =>
        {
            // A failed download leaves IsLoaded false and AssetBundleData unchanged.
            if (www != null)
            {
                AssetBundleData = www.assetBundle;
                IsLoaded = true;
            }
        }
        );
    }

    void DataBundleLoad(string data)
    {
        // The string is Base64-decoded and passed through Ase_Decryptor before Unity builds a
        // bundle from the resulting bytes.
        byte[] Decryptdata = Singleton<Aes_PlugIn>.Instance.Ase_Decryptor(System.Convert.FromBase64String(data));
        AssetBundleCreateRequest bundle = AssetBundle.LoadFromMemoryAsync(Decryptdata);
        AssetBundleData = bundle.assetBundle;
        IsLoaded = true;
    }
}
