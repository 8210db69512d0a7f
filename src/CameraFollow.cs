/*
 * Moves a 2D orthographic camera toward a target Transform, which is found by tag or set directly.
 * The camera is kept within min/max bounds and offset by GapX and GapY. FollowActive switches
 * between a follow state and a default view by replacing any running TweenOrthoSize and
 * TweenPosition on the game camera with fresh ones. TrackPlayer eases the camera toward the target
 * each time it is called, and IsCameraMoveEnd reports when it is within the margins.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public float xMargin = 1f;
    public float yMargin = 0.2f;
	public float xSmooth = 8f;
    public float ySmooth = 8f;
	public Vector2 maxXAndY;
	public Vector2 minXAndY;
    public string FollowObjectTag;
    public float GapY = 0.7f;
    public float GapX = 0.3f;
    public bool  DirectMove;
    public bool LimitValue;
    public float DirDuration = 1.0f;

    private Transform player;

    /// <summary>
    /// Orthographic size used while following is active; the inactive size is fixed at 1.
    /// </summary>
    private float OrthSize = 1.0f;
    private bool  Active  = false;
	
	void Awake ()
	{

	}

    public void FollowActive(bool Enable = false, float Duration = 0.0f, EventDelegate Callback = null)
    {
        Camera camera = Singleton<GameManager>.Instance.GameCamera;
        TweenOrthoSize DirTween = camera.gameObject.GetComponent<TweenOrthoSize>();

        // Removing the old tween first keeps two tweens from fighting over the size when
        // FollowActive is called while an earlier transition is still running.
        if(DirTween != null)
            Destroy(DirTween);

        // A Duration of 0 means "use DirDuration", so a zero-length transition cannot be requested
        // here.
        float duration = DirDuration;
        if(Duration != 0.0f)
        {
            duration = Duration;
        }

        Active = Enable;
        DirTween = camera.gameObject.AddComponent<TweenOrthoSize>();
        DirTween.from = camera.orthographicSize;
        DirTween.to = Active ? OrthSize : 1.0f;
        DirTween.duration = duration;
        DirTween.ignoreTimeScale = false;
        
        if(Callback != null)
            DirTween.onFinished.Add(Callback);

        TweenPosition DirPos = camera.gameObject.GetComponent<TweenPosition>();
        if(DirPos != null)
            Destroy(DirPos);
        
        DirPos = camera.gameObject.AddComponent<TweenPosition>();
        DirPos.from = camera.gameObject.transform.position;
        // Active moves the camera to x 0 and inactive to x -0.68; y and z stay at 0.6 and -10 in
        // both states.
        DirPos.to = Active ? new Vector3(0.0f,0.6f,-10.0f) : new Vector3(-0.68f,0.6f,-10.0f);
        DirPos.duration = duration;
        DirPos.ignoreTimeScale = false;
    }

    void OnZoomInDirEndEvent()
    {
    }

    void OnZoomOutDirEndEvent()
    {
    }

	/// <summary>
	/// When no object has the tag, player stays null and the miss is only logged, so later
	/// TrackPlayer calls return early.
	/// </summary>
	public void FollowingTargetPlayer()
   { 
     GameObject target = GameObject.FindGameObjectWithTag(FollowObjectTag);
     player = target != null ? target.transform : null;
    if (player == null)
    {   Debug.Log ("FollowObjectTag Not Find");
    }
   }

    public void SetDirectMove(bool flag)
    {
        DirectMove = flag;
    }

    public void TargetPlayer(Transform target)
    {
        player = target;
    }

    public Transform GetTargetPlayer()
    {
        return player;
    }
    public void GameCameraMaxMin(Vector2 maxpos , Vector2 minpos)
    {
		maxXAndY = maxpos;
		minXAndY = minpos;
    }
	
	/// <summary>
	/// With startvalue false this also returns false when the camera is at or beyond either x
	/// bound, so movement counts as finished once the camera is pinned against an edge; player must
	/// not be null.
	/// </summary>
	bool CheckXMargin (bool startvalue = true)
	{
		Vector2 camerapos = new Vector2 (transform.position.x , transform.position.y);
		camerapos.x = Mathf.Clamp (camerapos.x, minXAndY.x, maxXAndY.x); 
		if (!startvalue) {
			if(camerapos.x  == minXAndY.x || camerapos.x  == maxXAndY.x)
				return false;
		}

        // The target x includes GapX, matching TrackPlayer, so with GapX 0.3 and xMargin 1 the
        // check passes only while the camera is more than 1 unit from player.x + 0.3.
        return Mathf.Abs(transform.position.x - (player.position.x + GapX)) >  xMargin;
	}
    
	bool CheckYMargin (bool startvalue = true)
	{
		Vector2 camerapos = new Vector2 (transform.position.x , transform.position.y);
		camerapos.y = Mathf.Clamp (camerapos.y, minXAndY.y, maxXAndY.y); 
		if (!startvalue) {
			if (camerapos.y == minXAndY.y || camerapos.y == maxXAndY.y)
				return false;
		}
        return Mathf.Abs(transform.position.y - player.position.y) >  yMargin;
	}

    void Update()
    {
    }

    public bool IsCameraMoveEnd(bool startvalue)
    {
        if (!CheckXMargin(startvalue) && !CheckYMargin(startvalue))
        {
            return true;
        }

        return false;
    }
  
	void TrackPlayer()
    {
		if(player == null) return;

        float targetPosX = transform.position.x;
        float targetPosY = transform.position.y;

        // Lerp with a factor of smooth times deltaTime covers a fixed fraction of the remaining
        // distance each frame; with xSmooth 8 at 60 fps that fraction is about 13%.
        targetPosX = Mathf.Lerp (transform.position.x, player.position.x + GapX , xSmooth * Time.deltaTime);
        targetPosY = Mathf.Lerp (transform.position.y, player.position.y , ySmooth * Time.deltaTime);


        if(DirectMove)
        {
            targetPosX = (player.position.x + GapX);
            targetPosY = (player.position.y);
        }

        // Bounds are applied only when LimitValue is false.
        if (!LimitValue) {
			targetPosX = Mathf.Clamp (targetPosX, minXAndY.x, maxXAndY.x);
			targetPosY = Mathf.Clamp (targetPosY, minXAndY.y, maxXAndY.y);
		}

        // GapY is added after clamping, so the final y can exceed maxXAndY.y by GapY.
        transform.position = new Vector3(targetPosX, targetPosY + GapY, transform.position.z);
        // DirectMove acts once: a snap requested through SetDirectMove lasts for a single
        // TrackPlayer call.
        DirectMove = false;
    }
}
