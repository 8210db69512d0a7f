/*
 * Plays a star reveal one star at a time. StartStartEffect picks a die or live sprite for each
 * star, resets its scale and rotation tweens, hides every star, then activates the first. Each
 * scale tween calls ScaleEnd when it finishes; ScaleEnd plays a sound and activates the next
 * inactive star among the first LoopCount. Once all of those are active, it raises
 * OnAllStartDirEndEvent. For example, with Count 3 and five stars, stars 0, 1 and 2 appear in
 * turn, the event fires after the third finishes, and stars 3 and 4 stay hidden.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Star group UI. 
/// </summary>
public class StarGroupUI : MonoBehaviour
{
    /// <summary>
    /// List of the star.
    /// </summary>
    public List< UISprite > StarList = new List<UISprite>();
    public List< UISprite > BackList = new List<UISprite>();
    public GameObject        EffectObj;
    
    /// <summary>
    /// ScaleEnd and IsAllStartEnable index StarList up to LoopCount, so it must not exceed
    /// StarList.Count.
    /// </summary>
    public int LoopCount;
    /// <summary>
    /// Keeps the Die flag passed to StartStartEffect.
    /// </summary>
    protected bool IsDie;
    
    public delegate void OnVoidEvent();
    public event OnVoidEvent OnAllStartDirEndEvent;
    
    /// <summary>
    /// Hides every star and EffectObj, whatever argument is passed.
    /// </summary>
    public void ChildStarShow( bool show = false ) 
    {
        foreach ( UISprite Spr in StarList ) 
        {
            Spr.gameObject.SetActive( false );
        }
        
        EffectObj.gameObject.SetActive( false );
    }
    
	public void BackShow( bool Show = false ) 
    {
        foreach ( UISprite Spr in BackList ) 
        {
            Spr.gameObject.SetActive( Show );
        }
    }
    
    public void StartStartEffect( int Count, bool Die = false ) 
    {        
        // Sprite numbering starts at 1, so the third star gets "Live_03" or "die_03".
        int num = 1;
        IsDie = Die;
        LoopCount = Count;
                
        foreach ( UISprite Spr in StarList ) 
        {
            Spr.enabled = false;
            if ( Die ) 
            {
                Spr.spriteName = "die_0" + num;
                // Called once per star, always with the same value; live stars show the back
                // sprites, die stars hide them.
                BackShow( false );
            }
            else 
            {
                Spr.spriteName = "Live_0" + num;
                BackShow( true );
            }
            
            UIWidget NormalWidget = Spr.GetComponent<UIWidget>();
            if ( NormalWidget != null ) 
            {
                NormalWidget.width = Spr.GetAtlasSprite().width;
                NormalWidget.height = Spr.GetAtlasSprite().height;
            }
            
            Spr.enabled = true;
                      
            TweenScale ScaleTween = Spr.gameObject.GetComponent<TweenScale>();
                        
            if ( ScaleTween != null ) Destroy( ScaleTween );
            
            // Each star starts at 15 times its size and turned 180 degrees, then shrinks and turns
            // back over 0.2 seconds.
            Spr.gameObject.transform.localScale = new Vector3( 15, 15, 15 );
            ScaleTween = Spr.gameObject.AddComponent< TweenScale >();
            ScaleTween.from = Spr.gameObject.transform.localScale;
            ScaleTween.to = Vector3.one;
            ScaleTween.duration = 0.2f;
            ScaleTween.ignoreTimeScale = false;
            // The tween is recreated on each call, so ScaleEnd is attached exactly once per star.
            ScaleTween.onFinished.Add( new EventDelegate( new EventDelegate.Callback( ScaleEnd) ) );
            
            
            TweenRotation RoatTween = Spr.gameObject.GetComponent<TweenRotation>();
           
           if ( RoatTween != null ) Destroy( RoatTween );
           
            Spr.gameObject.transform.localEulerAngles = new Vector3( 0, 0, 180 );
            RoatTween = Spr.gameObject.AddComponent< TweenRotation >();
            RoatTween.from = Spr.gameObject.transform.localEulerAngles;
            RoatTween.to = Vector3.zero;
            RoatTween.duration = 0.2f;
            RoatTween.ignoreTimeScale = false;
               
               
            num ++;
            // Stars start inactive and are turned on one at a time by ScaleEnd.
            Spr.gameObject.SetActive( false );
        }
           
        // Needs at least one star; activating the first starts the chain.
        StarList[0].gameObject.SetActive( true );
    }
    
    void ScaleEnd() 
    {
        // The sound plays once for every star that finishes scaling.
        Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay( "star_skull", 0.9f );
    
        // The end event fires once the first LoopCount stars are active.
        if ( IsAllStartEnable() ) 
        {
            if ( OnAllStartDirEndEvent != null ) OnAllStartDirEndEvent();
            return;
        }
        
        for ( int i = 0 ; i < LoopCount ; i ++ ) 
        {
            if ( !StarList[ i ].gameObject.activeSelf ) 
            {
                StarList[ i ].gameObject.SetActive( true );
                return;
            }
        }
    }
    
    bool IsAllStartEnable() 
    {
        for ( int i = 0 ; i < LoopCount ; i ++ ) 
        {
            if ( !StarList[ i ].gameObject.activeSelf ) 
            {
                return false;
            }
        }
        
        return true;
    }
}
