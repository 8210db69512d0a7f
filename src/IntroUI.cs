/*
 * Plays the intro splash through a chain of timed steps. After a 0.5 s wait the PlatFormSpr fades
 * in and then out, CompSpr fades in, and finally StoryScene loads. Each fade's onFinished callback
 * starts the next step, so Start, OnPlatFormFadeOut, OnPlatFormDirEnd and OnCompSprDirEnd run in
 * that order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;

public class IntroUI : MonoBehaviour
{
    [Serializable]
    public class IntroGroup
    {
        public UISprite PlatFormSpr;
        public UISprite CompSpr;
    }

    public IntroGroup UIGroup;

	// Use this for initialization
	void Start () 
	{
        Debug.Log("[LANGUAGE] : " + Application.systemLanguage);

        // Only a Japanese system language changes GameManager state; other languages leave
        // JapanValue and UserName untouched.
        if(Application.systemLanguage.Equals(SystemLanguage.Japanese))
        {
            GameManager.Instance.JapanValue     = true;
            // JapanValue is set on the line above, so the conditional yields its first string.
            GameManager.Instance.UserName       = GameManager.Instance.JapanValue ? "家の中の" : "이부란";
        }

        StartCoroutine(ChangeSceneDelay(delegate
        {
            // Tween Check //
            TweenAlpha Alpha = UIGroup.PlatFormSpr.GetComponent<TweenAlpha>();

            // Any tween already on the sprite is removed and a fresh one added, so from, to and
            // the callback start from known values.
            if (Alpha != null)
            {
                Destroy(Alpha);
            }

            // The sprite fades from 0 to 1 over 0.5 s; with ignoreTimeScale false, a timeScale of
            // 0 pauses it.
            Alpha = UIGroup.PlatFormSpr.gameObject.AddComponent<TweenAlpha>();
            Alpha.from = 0f;
            Alpha.to = 1f;
            Alpha.duration = 0.5f;
            Alpha.style = UITweener.Style.Once;
            Alpha.ignoreTimeScale = false;
            Alpha.onFinished.Add(new EventDelegate(this.OnPlatFormFadeOut));
        }, 0.5f
        ));
    }
    
    void GameInitData()
    {
        StartCoroutine(GameManager.InitCoroutine(delegate {
        }, null));
    }

    public void OnPlatFormFadeOut()
    {
        // Waits 0.5 s, then fades the same sprite from 1 back to 0 and chains to OnPlatFormDirEnd.
        StartCoroutine(ChangeSceneDelay(delegate 
        {
            TweenAlpha Alpha = UIGroup.PlatFormSpr.GetComponent<TweenAlpha>();

            if (Alpha != null)
            {
                Destroy(Alpha);
            }

            Alpha = UIGroup.PlatFormSpr.gameObject.AddComponent<TweenAlpha>();
            Alpha.from = 1f;
            Alpha.to = 0f;
            Alpha.duration = 0.5f;
            Alpha.style = UITweener.Style.Once;
            Alpha.ignoreTimeScale = false;
            Alpha.onFinished.Add(new EventDelegate(this.OnPlatFormDirEnd));
        }, 0.5f
        ));
    }

    public void OnPlatFormDirEnd()
    {
        // Tween Check //
        TweenAlpha Alpha = UIGroup.PlatFormSpr.GetComponent<TweenAlpha>();

        if (Alpha != null)
        {
            Destroy(Alpha);
        }

        // The faded platform sprite is hidden before CompSpr appears, so the two are never shown
        // together.
        UIGroup.PlatFormSpr.gameObject.SetActive(false);

        StartCoroutine(ChangeSceneDelay(delegate
        {
            // CompSpr must be active before its tween runs; its fade-in is shorter, at 0.2 s.
            UIGroup.CompSpr.gameObject.SetActive(true);
            Alpha = UIGroup.CompSpr.GetComponent<TweenAlpha>();

            if (Alpha != null)
            {
                Destroy(Alpha);
            }

            Alpha = UIGroup.CompSpr.gameObject.AddComponent<TweenAlpha>();
            Alpha.from = 0f;
            Alpha.to = 1f;
            Alpha.duration = 0.2f;
            Alpha.style = UITweener.Style.Once;
            Alpha.ignoreTimeScale = false;
            Alpha.onFinished.Add(new EventDelegate(this.OnCompSprDirEnd));
        }, 0.5f
        ));
    }

    public void OnCompSprDirEnd()
    {
        // Final step. From Start the waits and fades add up to 0.5+0.5+0.5+0.5+0.5+0.2+0.5 = 3.2 s
        // at timeScale 1 before StoryScene loads.
        StartCoroutine(ChangeSceneDelay(delegate { SceneManager.LoadScene("StoryScene"); }, 0.5f));
    }

    /// <summary>
    /// Runs NextState after Time seconds of scaled game time; a null NextState simply ends the
    /// wait. Every call in this class passes 0.5 rather than the default.
    /// </summary>
    IEnumerator ChangeSceneDelay(Action NextState, float Time = 1.8f)
    {
        yield return new WaitForSeconds(Time);
        if (NextState != null) NextState();
    }
}
