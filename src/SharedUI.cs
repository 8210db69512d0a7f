using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO;
#if UNITY_ANDROID
using Tapjoy;
#endif
#if USE_FACEBOOK
using Facebook.Unity;
#endif

public class SharedUI : MonoBehaviour
{
    #region Delegate
    public delegate void OnVoidEvent();
    public event OnVoidEvent OnCloseWndEventHandler;
    public event OnVoidEvent OnSharedEventHandler;

    public event OnVoidEvent OnCaptureEndEventHandler;
    #endregion
    protected Texture2D CaptireTex = null;
    [Serializable]
    public class SharedGroup
    {
        public UIButton FaceBookBtn;
        public UILabel SharedLabel;
        public UILabel TitleLabel;
        public UI2DSprite CaptureSpr;
        public UIButton OkBtn;
    }
    public SharedGroup UIGroup;

    IEnumerator CaptureShot()
    {
        yield return new WaitForEndOfFrame();

        UI2DSprite Temp = UIGroup.CaptureSpr;
        if (Temp != null)
        {
            Temp.sprite2D = CaptureScreenShot();
            Temp.enabled = false;

            if (Temp.sprite2D != null)
            {
                Temp.width = 320;
                Temp.height = 480;
            }
            Temp.enabled = true;
        }

        TweenScale Scale = this.gameObject.GetComponent<TweenScale>();
        if (Scale != null)
        {
            UnityEngine.Object.Destroy(Scale);
        }
        Scale = this.gameObject.AddComponent<TweenScale>();
        Scale.from = Vector3.zero;
        Scale.to = Vector3.one;
        Scale.duration = 0.3f;
        Scale.ignoreTimeScale = false;
        Scale.onFinished.Add(new EventDelegate(OnCaptureEnd)); ;
    }

    public void OnCaptureEnd()
    {
        if (this.OnCaptureEndEventHandler != null)
        {
            this.OnCaptureEndEventHandler();
        }
    }

    public void Start()
    {
        UIHelper.RegisterUIButtonHandler(UIGroup.OkBtn, this.gameObject, OnOkEvent);
    }

    void SaveTex()
    {
        if (CaptireTex == null)
            return;


        if (this.OnSharedEventHandler != null)
        {
            this.OnSharedEventHandler();
        }

        SharedUIShow();
    }

    public void OnOkEvent(GameObject Obj)
    {
        if (this.OnCloseWndEventHandler != null)
        {
            this.OnCloseWndEventHandler();
        }
        SharedUIShow();
    }

    public Sprite CaptureScreenShot()
    {
        Texture2D tempTex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        tempTex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
        tempTex.Apply();
        CaptireTex = tempTex;
        return Sprite.Create(tempTex,new Rect(0,0,Screen.width,Screen.height),Vector2.zero);
    }

    public void SharedUIShow(bool show = false, bool OneDay = false)
    {
        if (show == false)
        {
            base.gameObject.transform.localScale = Vector3.one;
            base.gameObject.SetActive(show);
            UI2DSprite Temp = UIGroup.CaptureSpr;
            if (Temp != null)
            {
                UnityEngine.Object.Destroy(Temp.sprite2D);
                Temp.sprite2D = null;
                UnityEngine.Object.Destroy(CaptireTex);
                CaptireTex = null;
            }
            TweenScale Scale = this.gameObject.GetComponent<TweenScale>();
            if (Scale != null)
            {
                UnityEngine.Object.Destroy(Scale);
            }
        }
        else
        {
            base.gameObject.transform.localScale = Vector3.zero;
            base.gameObject.SetActive(show);
            ShowEnd();
        }
    }

    public void ShowEnd()
    {
        StartCoroutine(CaptureShot());
    }
    
}
