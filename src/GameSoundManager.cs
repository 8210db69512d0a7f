/*
 * Keeps the game's audio clips in one name-keyed list and plays them on throwaway AudioSource
 * objects. Clips reach the list from web-loaded asset bundles (LoadAssetBundle), from bundles held
 * in AssetBundleDataList (LoadFrombundle) or directly through AddSoundSource; IsLoaded and the
 * progress fields let callers poll the asynchronous loads. Effect sounds get an AudioScript so
 * their object goes away when playback stops, while the latest background sound is remembered so
 * its volume and playback can be changed later. Whether a new sound starts depends on
 * GameManager's effect and background sound flags.
 */
using UnityEngine;
using System;
using UnityEngine.Rendering;
using System.Collections.Generic;

[Serializable]
public class GameSoundManager : Data.DataManager,IAsyncLoader
{
    public int LoadSoundCount { get; set; }
    public Action OnLoadedSound { get; set; }
    public AssetBundle AssetBundleData { get; private set; }
    public bool IsLoaded { get; set; }
    public float LoadProgress { get; private set; }
    public float PastProgress { get; set; }

    public override void LoadAssetBundle(string url, int Version = -1)
    {
        // Example: url a/b/bgm.unity3D gives path a/b/, filename bgm.unity3D and bundlename bgm;
        // the extension match is case-sensitive.
        String path = url.Substring(0, url.LastIndexOf('/') + 1);
        String filename = url.Replace(path, string.Empty);
        String bundlename = filename.Replace(".unity3D", string.Empty);

        // Registered as not loaded before the request starts, so IsLoaded stays false until this
        // entry is marked.
        Data.DataManager.LoadData assetdata = new Data.DataManager.LoadData(bundlename, false, 0f);
        datalist.Add(assetdata);

        Singleton<GameManager>.Instance.AssetLoadManager.LoadFromWww(url, Version,
        progress =>
        {
            // Writes into this call's own entry, captured by the lambda, so concurrent loads keep
            // separate progress.
            assetdata.progress = progress;
        },
        sound =>
        {
            if (sound != null)
            {
                // A clip already in the list by name is not added again, but its entry is still
                // marked loaded below.
                if (_SoundSources.Find(find => find.name.Equals(sound.assetBundle.mainAsset.name)) == null)
                {
                    AddSoundSource(sound.assetBundle.mainAsset as AudioClip);
                }
                // An entry is marked only when its dataname equals the bundle's main asset name.
                Data.DataManager.LoadData data = datalist.Find(temp => temp.dataname.Equals(sound.assetBundle.mainAsset.name));
                if (data != null)
                    data.isloaded = true;
            }
                
            if (datalist == null)
            {
                IsLoaded = true;
            }
            else
            {
                // IsLoaded becomes true only when every registered entry is loaded; one pending or
                // failed entry keeps it false.
                bool isChecked = true;
                foreach (Data.DataManager.LoadData data in datalist)
                {
                    if (data.isloaded == false)
                    {
                        isChecked = false;
                        break;
                    }
                }
                IsLoaded = isChecked == true ? true : false;
            }
        });
    }

    public void LoadFrombundle(string filePath)
    {
        if (AssetBundleDataList.Count == 0)
        {
            return;
        }
        AssetBundle tempbundle = null;
        if (!AssetBundleDataList.TryGetValue(filePath, out tempbundle))
        {
            return;
        }
        // IsLoaded is set false only once the path is found, so the early returns for an empty
        // list or an unknown path leave the old value.
        IsLoaded = false;

        // A clip already in the list skips the bundle load and only runs the async resource wait,
        // which sets IsLoaded from its result.
        if (_SoundSources.Find(find => find.name.Equals(filePath)) != null)
        {
            LoadingAsync();
            return;
        }

        // Loads the asset named filePath from the stored bundle; IsLoaded becomes true when the
        // callback runs even if no clip came back.
        Singleton<GameManager>.Instance.AssetLoadManager.LoadSoundFromAssetBundle(tempbundle, filePath,
             progress =>
             {
                 LoadProgress = progress;
             },
             audioclip =>
             {
                 if (audioclip != null)
                     AddSoundSource(audioclip);
                 IsLoaded = true;
             }
         );
    }

    public void LoadingAsync()
    {
        // Marks the shared ResourceAsync state as not done before handing it to ResourceLoadAsync.
        Singleton<GameManager>.Instance.ResourceAsync.isDone = false;
        // AsyncValue is a wait in seconds: GameManager's Update adds frame time to AsyncTime up to
        // this value. AsyncTime is never reset, so only the first wait lasts the full two seconds.
        Singleton<GameManager>.Instance.ResourceAsync.AsyncValue = 2f;

        Singleton<GameManager>.Instance.AssetLoadManager.ResourceLoadAsync(Singleton<GameManager>.Instance.ResourceAsync,
        progress =>
        {
            LoadProgress = progress;
        }, result =>
        {
            IsLoaded = result;
        });
    }
    /// <summary>
    /// Loaded clips; every lookup here goes by AudioClip.name, and AddSoundSource keeps names
    /// unique.
    /// </summary>
    public  List<AudioClip> _SoundSources = new List<AudioClip>();
    /// <summary>
    /// Bundles keyed by the file path that LoadFrombundle looks up.
    /// </summary>
    protected Dictionary<string, AssetBundle> AssetBundleDataList = new Dictionary<string, AssetBundle>();

    public float _Volume = 0.4f;
    
    /// <summary>
    /// The most recent background sound; each BackGroundSoundPlay hit replaces it, so volume, play
    /// and stop affect only that one.
    /// </summary>
    private AudioSource _playBackgroundSound;

    public GameSoundManager()
    {
        Initialize();
    }

    /// <summary>
    /// Rejects null clips, clips with an empty name and any name already present, so the first clip
    /// with a given name wins.
    /// </summary>
    public void AddSoundSource(AudioClip data)
    {
        if (data == null) return;
        if (data.name.Equals(string.Empty)) return;
        if (_SoundSources.Find(find => find.name.Equals(data.name)) != null) return;
        _SoundSources.Add(data);
    }

    public bool FindSoundSource(string sound)
    {
        if (_SoundSources.Find(find => find.name.Equals(sound)) != null)
        {
            return true;
        }
        return false;
    }
    
    public void Initialize()
    {
    }

    public void OnDestroy()
    {
        _SoundSources.Clear();
    }

    public void Update()
    {
    }

    public void EffSoundPlay(string filename, float Volume = 0.9f)
    {
        EffSoundPlay(filename, false, Volume);
    }

    /// <summary>
    /// Each call creates a new game object named after the clip, so overlapping calls play side by
    /// side.
    /// </summary>
    public AudioSource EffSoundPlay(string filename, bool loop, float Volume = 0.9f)
    {
        foreach (AudioClip item in _SoundSources)
        {
            if (item != null && (item.name == filename))
            {
                GameObject EffParent = new GameObject(filename);
                AudioSource obj = EffParent.AddComponent<AudioSource>();
                // AudioScript destroys the object once playback ends; with the effect flag off the
                // source is stopped, so the object is removed on its first Update.
                EffParent.AddComponent<AudioScript>();
                obj.volume = Volume;
                obj.clip = item;
                obj.loop = loop;
                obj.maxDistance = 5000.0f;
                obj.rolloffMode = AudioRolloffMode.Linear;
                // Volume is then not scaled by AudioListener.volume.
                obj.ignoreListenerVolume = true;
                if(Singleton<GameManager>.Instance.EffectSoundFlag)
                    obj.Play();
                else
                    obj.Stop();

                // AudioScript may destroy this source, so a caller holding it must expect it to
                // compare equal to null once playback ends.
                return obj;
            }
        }

        // Null when no clip in the list has that name.
        return null;
    }

    /// <summary>
    /// Unlike effects, no AudioScript is added; a looping background stays until the object handed
    /// out through ParentObj is destroyed.
    /// </summary>
    public AudioClip BackGroundSoundPlay(string filename, bool loop, ref GameObject ParentObj, float Volume = 0.4f)
    {
        foreach (AudioClip item in _SoundSources)
        {
            if (item != null && item.name == filename)
            {
                GameObject EffParent = new GameObject(item.name);
                AudioSource obj = EffParent.AddComponent<AudioSource>();
                obj.loop = loop;
                obj.clip = item;
                obj.maxDistance = 5000.0f;
                obj.volume = Volume;
                obj.rolloffMode = AudioRolloffMode.Linear;
                obj.ignoreListenerVolume = true;
                if(Singleton<GameManager>.Instance.BgSoundFlag)
                    obj.Play();
                else
                    obj.Stop();
                ParentObj = EffParent;
                _playBackgroundSound = obj;

                // A one-shot background is destroyed after the clip length in seconds, whether it
                // played or not.
                if (!loop)
                    GameObject.Destroy(EffParent, item.length);

                return item;
            }
        }
        // On a miss ParentObj and the remembered background source are left unchanged.
        Debug.Log("BG Find Failed = " + filename);
        return null;
    }

    public void SetVolume(float volume)
    {
        _Volume = volume;
    }

    /// <summary>
    /// With the default of 0 this mutes the current background sound without stopping it.
    /// </summary>
    public void BackGroundSoundVolume(float volume = 0)
    {
        if (_playBackgroundSound != null)
        {
            _playBackgroundSound.volume = volume;
        }
    }

    /// <summary>
    /// Replays the remembered background source regardless of BgSoundFlag.
    /// </summary>
    public void PlayBackGroundSound()
    {
        if (_playBackgroundSound != null)
        {
            _playBackgroundSound.Play();
        }
    }

    public void StopBackGroundSound()
    {
        if (_playBackgroundSound != null)
        {
            _playBackgroundSound.Stop();
        }
    }
}
