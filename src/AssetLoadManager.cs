/*
 * Wraps Unity's asynchronous WWW downloads and asset-bundle requests in coroutines run on a host
 * MonoBehaviour, reporting progress each frame and passing the finished result to a callback.
 * LoadFromWww and LoadFromAssetBundle are the two primitives. The XML, prefab, texture and sound
 * loaders build on them with a completion lambda that checks for failure, converts the raw result
 * and calls the caller's typed callback, passing null when the download or asset is missing.
 * Texture loaders return a Material at once and fill in its texture later, so callers can assign
 * it before the load finishes.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using MyDebug;
using UnityEngine;
using Debug = MyDebug.Debug;

public class AssetLoadManager
{
    public delegate void OnAssetBundleRequsetLoaded(AssetBundleRequest assetReq);

    public delegate void OnAssetLoading(float progress);

    public delegate void OnBoolLoaded(Boolean loaded);

    public delegate void OnPrefabLoaded(GameObject obj);

    public delegate void OnSoundLoaded(AudioClip audioClip);

    public delegate void OnTextureLoaded(Texture texture);

    public delegate void OnWwwLoaded(WWW www);

    public delegate void OnXmlDocumentLoaded(XmlDocument xmlDocument);

    private Dictionary<string, AssetBundle> _AssetBundleDictionary;

    /// <summary>
    /// The runner must outlive every load it hosts, because each coroutine is started on it and
    /// stops if it is destroyed or its GameObject is deactivated.
    /// </summary>
    public AssetLoadManager(MonoBehaviour runner)
    {
        Runner = runner;
    }

    public MonoBehaviour Runner { get; private set; }

    public void InitLoadAssetBundle()
    {
    }


    /// <summary>
    /// A Version of -1 skips the cache and downloads directly; any other value goes through Unity's
    /// version-keyed cache, so the same url with a different version number is downloaded again.
    /// </summary>
    public void LoadFromWww(string url, int Version, OnAssetLoading onLoading = null, OnWwwLoaded onLoaded = null)
    {
        WWW www;

        if (Version != -1)
        {
            www = WWW.LoadFromCacheOrDownload(url, Version);
        }
        else
        {
            www = new WWW(url);
        }
        Runner.StartCoroutine(LoadFromWwwCoroutine(www, onLoading, onLoaded));
    }

    public void LoadFromAssetBundle(AssetBundle assetBundle, string name, OnAssetLoading onLoading = null, OnAssetBundleRequsetLoaded onLoaded = null)
    {
        // Assets are requested as the base Object type, and the per-kind wrappers cast the result
        // afterwards.
        AssetBundleRequest assetReq = assetBundle.LoadAssetAsync(name, typeof(UnityEngine.Object));
        Runner.StartCoroutine(LoadFromAssetBundleCoroutine(assetReq, name, onLoading, onLoaded));
    }

    /// <summary>
    /// Progress is reported once per frame while the request runs but not after it completes, so
    /// the last value a caller sees may be below 1. A null www ends the coroutine without calling
    /// either callback. On error the message is logged and onLoaded receives null, so every
    /// onLoaded must accept a null argument.
    /// </summary>
    public IEnumerator LoadFromWwwCoroutine(WWW www, OnAssetLoading onLoading, OnWwwLoaded onLoaded)
    {
        if (www == null)
            yield break;

        while (!www.isDone)
        {
            if (onLoading != null)
            {
                onLoading(www.progress);
            }

            yield return null;
        }

        if (string.IsNullOrEmpty(www.error) == false)
        {
            Debug.LogError("<< WWW Error : " + www.error);

            if (onLoaded != null)
            {
                onLoaded(null);
            }
        }
        else if (onLoaded != null)
        {
            onLoaded(www);
        }
    }

    public void ResourceLoadAsync(SharedData.ResourceAsyncData data, OnAssetLoading onLoading, OnBoolLoaded onLoaded)
    {
        Runner.StartCoroutine(ResourceLoadAsyncCorutine(data, onLoading, onLoaded));
    }

    /// <summary>
    /// This coroutine never reports failure: once data.isDone turns true it sends a final progress
    /// of 1 and then onLoaded(true). That final progress is sent only when onLoaded is also
    /// present. While waiting, data.AsyncTime is forwarded as the progress value.
    /// </summary>
    public IEnumerator ResourceLoadAsyncCorutine(SharedData.ResourceAsyncData data, OnAssetLoading onLoading, OnBoolLoaded onLoaded)
    {
        while (!data.isDone)
        {
            if (onLoading != null)
            {
                onLoading(data.AsyncTime); // progress
            }

            yield return null;
        }


        if (onLoaded != null)
        {
            if (onLoading != null)
            {
                onLoading(1); // progress
            }
            onLoaded(true);
        }
    }

    /// <summary>
    /// The url parameter is not read; completion always passes the request itself, and the wrapper
    /// lambdas decide whether its asset is usable.
    /// </summary>
    public IEnumerator LoadFromAssetBundleCoroutine(AssetBundleRequest assetReq, string url, OnAssetLoading onLoading, OnAssetBundleRequsetLoaded onLoaded)
    {
        if (assetReq == null)
            yield break;

        while (!assetReq.isDone)
        {
            if (onLoading != null)
            {
                onLoading(assetReq.progress);
            }

            yield return null;
        }

        if (onLoaded != null)
        {
            onLoaded(assetReq);
        }
    }

    public void LoadXmlFromWww(string url, int Version, OnAssetLoading onLoading, OnXmlDocumentLoaded onLoaded)
    {
        LoadFromWww(url, Version, onLoading, (w) =>
        {
            // LoadFromWwwCoroutine already turns errors into null, so in practice this branch is
            // reached through the null test.
            if (w == null || string.IsNullOrEmpty(w.error) == false)
            {
                if (onLoaded != null)
                {
                    onLoaded(null);
                }
            }
            else
            {
                try
                {
                    // The text is trimmed first so whitespace around the document does not break
                    // parsing.
                    XmlDocument xmlData = Util.Xml.LoadXmlText(w.text.Trim());

                    if (onLoaded != null)
                    {
                        onLoaded(xmlData);
                    }
                }
                catch (Exception e)
                {
                    // A parse failure is only logged; onLoaded is not called in that case, so a
                    // caller waiting on the callback hears nothing.
                    Debug.LogException(e);
                }
            }
        }
        );
    }

    public void LoadPrefabFromAssetBundle(AssetBundle assetBundle, string name, OnAssetLoading onLoading, OnPrefabLoaded onLoaded)
    {
        if (assetBundle != null)
        {
            LoadFromAssetBundle(assetBundle, name, onLoading, (assetReq) =>
            {
                if (assetReq == null || assetReq.asset == null)
                {
                    Debug.LogError("AssetBundle Load Failed = " + name);
                    if (onLoaded != null)
                    {
                        onLoaded(null);
                    }
                    return;
                }

                try
                {
                    // The direct cast throws if the asset is not a GameObject; the exception is
                    // caught and logged, and onLoaded is then not called.
                    GameObject obj = (GameObject)assetReq.asset;

                    if (onLoaded != null)
                    {
                        onLoaded(obj);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            );
        }
        else if (onLoaded != null)
        {
            onLoaded(null);
        }
    }

    public void LoadXmlFromAssetBundle(AssetBundle assetBundle, string name, OnAssetLoading onLoading, OnXmlDocumentLoaded onLoaded)
    {
        if (assetBundle != null)
        {
            LoadFromAssetBundle(assetBundle, name, onLoading, (assetReq) =>
            {
                if (assetReq == null || assetReq.asset == null)
                {
                    Debug.LogError("AssetBundle Load Failed = " + name);
                    if (onLoaded != null)
                    {
                        onLoaded(null);
                    }
                    return;
                }

                // The bytes are decoded as UTF-8; if the asset is not a TextAsset the as-cast
                // yields null, the resulting exception lands in the catch, and onLoaded is not
                // called.
                try
                {
                    // AssetBundle에 포함시킬 xml을 텍스트로 읽어들이기 위해
                    // TextAsset으로 import 해서 AssetBundle로 만든다.
                    string xmlText = System.Text.Encoding.UTF8.GetString((assetReq.asset as TextAsset).bytes);

                    XmlDocument xmlData = Util.Xml.LoadXmlText(xmlText);

                    if (onLoaded != null)
                    {
                        onLoaded(xmlData);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            );
        }
        else if (onLoaded != null)
        {
            onLoaded(null);
        }
    }

    public Material LoadTextureFromWww(string url, int Version, OnAssetLoading onLoading, OnTextureLoaded onLoaded = null)
    {
        // Defaults to the "Unlit/Transparent Colored" shader with clamped wrapping; Shader.Find
        // only finds shaders included in the build.
        Shader shader = Shader.Find("Unlit/Transparent Colored");
        return LoadTextureFromWww(url, Version, shader, onLoading, onLoaded, TextureWrapMode.Clamp);
    }

    public Material LoadTextureFromWww(string url, int Version, Shader shader, OnAssetLoading onLoading, OnTextureLoaded onLoaded, TextureWrapMode wrapMode = TextureWrapMode.Clamp)
    {
        // The material is created and returned before the download finishes, and its texture is
        // assigned later in the callback, so until then it has no main texture.
        Material mat = new Material(shader);

        LoadFromWww(url, Version, onLoading, (w) =>
        {
            // A null www and a download without a texture both end in onLoaded(null).
            Texture2D tex = w != null ? w.texture : null;
            if (tex != null)
            {
                if (string.IsNullOrEmpty(w.error) == false)
                {
                    if (onLoaded != null)
                    {
                        onLoaded(null);
                    }
                }
                else
                {
                    tex.filterMode = FilterMode.Bilinear;
                    tex.wrapMode = wrapMode;
                    // Sets both the named _MainTex property and mainTexture so the texture lands
                    // on the shader's main slot.
                    mat.SetTexture("_MainTex", tex);
                    mat.mainTexture = tex;

                    if (onLoaded != null)
                    {
                        onLoaded(tex);
                    }
                }
            }
            else if (onLoaded != null)
            {
                onLoaded(null);
            }
        }
        );

        return mat;
    }

    public void LoadTextureFromWww(UITexture uiTexture, string url, int Vesion, OnAssetLoading onLoading, OnTextureLoaded onLoaded = null)
    {
        if (uiTexture == null)
            return;

        // The widget stays hidden until the callback fires, so it never shows the empty material;
        // it is re-enabled even when the texture is null.
        uiTexture.enabled = false;
        uiTexture.material = LoadTextureFromWww(url, Vesion, onLoading, (texture) =>
        {
            if (onLoaded != null)
            {
                onLoaded(texture);
            }
            uiTexture.enabled = true;
        }
        );
    }

    public Material LoadTextureFromAssetBundle(AssetBundle assetBundle, string name, OnAssetLoading onLoading, OnTextureLoaded onLoaded = null)
    {
        Shader shader = Shader.Find("Unlit/Transparent Colored");
        return LoadTextureFromAssetBundle(assetBundle, name, shader, onLoading, onLoaded, TextureWrapMode.Clamp);
    }

    public Material LoadTextureFromAssetBundle(AssetBundle assetBundle, string name, Shader shader, OnAssetLoading onLoading, OnTextureLoaded onLoaded, TextureWrapMode wrapMode = TextureWrapMode.Clamp)
    {
        Material mat = new Material(shader);

        LoadFromAssetBundle(assetBundle, name, onLoading, (assetReq) =>
        {
            if (assetReq != null && assetReq.asset != null)
            {
                // Same ordering as the WWW version: the material exists first and receives its
                // texture when the request completes.
                Texture tex = assetReq.asset as Texture;
                tex.filterMode = FilterMode.Bilinear;
                tex.wrapMode = wrapMode;
                mat.SetTexture("_MainTex", tex);
                mat.mainTexture = tex;

                if (onLoaded != null)
                {
                    onLoaded(tex);
                }
            }
            else if (onLoaded != null)
            {
                onLoaded(null);
            }
        }
        );

        return mat;
    }

    public void LoadTextureFromAssetBundle(AssetBundle assetBundle, UITexture uiTexture, string name, OnAssetLoading onLoading, OnTextureLoaded onLoaded)
    {
        if (uiTexture == null)
            return;
        uiTexture.enabled = false;
        uiTexture.material = LoadTextureFromAssetBundle(assetBundle, name, onLoading, (texture) =>
        {
            if (onLoaded != null)
            {
                onLoaded(texture);
            }
            uiTexture.enabled = true;
        }
        );
    }

    public void LoadSoundFromWww(string url, int Version, OnAssetLoading onLoading = null, OnSoundLoaded onLoaded = null)
    {
        LoadFromWww(url, Version, onLoading, (w) =>
        {
            if (w != null && w.audioClip != null)
            {
                if (string.IsNullOrEmpty(w.error) == false)
                {
                    UnityEngine.Debug.Log("Null String = " + url);
                    if (onLoaded != null)
                    {
                        onLoaded(null);
                    }
                }
                else
                {
                    if (onLoaded != null)
                    {
                        onLoaded(w.audioClip);
                    }
                }
            }
            else if (onLoaded != null)
            {
                onLoaded(null);
            }
        }
        );
    }

    public void LoadSoundFromAssetBundle(AssetBundle assetBundle, string name, OnAssetLoading onLoading, OnSoundLoaded onLoaded = null)
    {
        LoadFromAssetBundle(assetBundle, name, onLoading, (sound) =>
        {
            if (sound != null && sound.asset != null)
            {
                if (onLoaded != null)
                {
                    // The asset is cast directly to AudioClip, and no try block surrounds this
                    // callback.
                    onLoaded((AudioClip)sound.asset);
                }
            }
            else if (onLoaded != null)
            {
                onLoaded(null);
            }
        }
        );
    }
}
