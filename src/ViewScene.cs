/*
 * Places spawned player, NPC, package and direction objects under the groups in ViewGroup, and
 * slides the player and NPC groups into place with TweenPosition. It also shakes the object it is
 * attached to around the local position captured in Awake. Update writes that position back every
 * frame when no shake is running, so other movement of this object is overwritten.
 */
using UnityEngine;
using System;

public class ViewScene : MonoBehaviour {
	
	[Serializable]
	public class SceneData
	{
		public GameObject PlayerGroup;
		public GameObject NpcGroup;
		public GameObject ObjectGroup;
		public GameObject Dir_DataGroup;
		
		public GameObject StartPlayerPos;
		public GameObject EndPlayerPos;
		
		public GameObject StartNpcPos;
		public GameObject EndNpcPos;
	}
	
	public Transform 	OrigCameraTransform;
	public Vector3 		OrigCameraPos;
	
	public float ShakeAmount = 0.1f;
	public float ShakeDuration;
	public float DecreaseFactor = 1f;
	
	public string CurStageType;
	
	public SceneData ViewGroup;
	
	public void Awake()
	{
		// The rest position that the shake offsets from and returns to.
		OrigCameraPos = gameObject.transform.localPosition;
	}
	
	public void ShakeCamera()
	{
		// Lasts 0.5 s at a DecreaseFactor of 1; a DecreaseFactor of 2 halves it to 0.25 s.
		ShakeDuration = 0.5f;
	}
	
	
	public void AddPlayerGroup(GameObject Player)
	{
		// Toggling active around the move means the player's OnDisable and OnEnable handlers run
		// with it already placed under PlayerGroup.
		Player.SetActive(false);
		Player.transform.parent = ViewGroup.PlayerGroup.transform;
		Player.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		Player.transform.localPosition = Vector3.zero;
		Player.SetActive(true);
	}
	
	public void AddNpcGroup(GameObject Npc)
	{
		Npc.transform.parent = ViewGroup.NpcGroup.transform;
		Npc.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		Npc.transform.localPosition = Vector3.zero;
	}
	
	public void AddPackageGroup(GameObject Package, string Type)
	{
		Package.transform.parent = ViewGroup.ObjectGroup.transform;
		Package.transform.localScale = Vector3.one;
		Package.transform.localPosition = Vector3.zero;
		// Records the stage type that goes with this package.
		CurStageType = Type;
	}
	
	public void AddDir_DataGroup(GameObject Package)
	{
		Package.transform.parent = ViewGroup.Dir_DataGroup.transform;
		Package.transform.localScale = Vector3.one;
		Package.transform.localPosition = Vector3.zero;
	}
	
	public void CharMoveDir()
	{
		// The destination is wherever PlayerGroup sits now: the group snaps to the start point and
		// then tweens back there over 0.4 s.
		Vector3 EndPos = ViewGroup.PlayerGroup.transform.localPosition;
		
		ViewGroup.PlayerGroup.transform.localPosition = ViewGroup.StartPlayerPos.transform.localPosition;
		
		TweenPosition TweenerPosition = ViewGroup.PlayerGroup.GetComponent<TweenPosition>();
		if(TweenerPosition != null)
		{
			// Removing the old tween keeps two tweens from driving the same group.
			Destroy(TweenerPosition);
		}
		
		TweenerPosition = ViewGroup.PlayerGroup.AddComponent<TweenPosition>();
		TweenerPosition.from = ViewGroup.StartPlayerPos.transform.localPosition;
		TweenerPosition.to = EndPos;
		TweenerPosition.duration = 0.4f;
		// The tween follows Time.timeScale, so pausing time pauses the slide.
		TweenerPosition.ignoreTimeScale = false;
	}
	
	public void CharPos()
	{
		ViewGroup.PlayerGroup.transform.localPosition = ViewGroup.EndPlayerPos.transform.localPosition;
	}
	
	public void SetNpcStartPos()
	{
		ViewGroup.NpcGroup.transform.localPosition = ViewGroup.StartNpcPos.transform.localPosition;
	}
	
	public void NpcMoveDir()
	{
		Vector3 EndPos = ViewGroup.EndNpcPos.transform.localPosition;
		
		TweenPosition TweenerPosition = ViewGroup.NpcGroup.GetComponent<TweenPosition>();
		if(TweenerPosition != null)
		{
			Destroy(TweenerPosition);
		}
		
		TweenerPosition = ViewGroup.NpcGroup.AddComponent<TweenPosition>();
		// The tween starts from StartNpcPos wherever the group sits now; SetNpcStartPos snaps it
		// there beforehand if needed.
		TweenerPosition.from = ViewGroup.StartNpcPos.transform.localPosition;
		TweenerPosition.to = EndPos;
		TweenerPosition.duration = 0.4f;
		TweenerPosition.ignoreTimeScale = false;
	}
	
	
	void Update () 
	{
	  	if (ShakeDuration > 0)
		{
			// Each frame picks a new random offset within a sphere of radius ShakeAmount.
			gameObject.transform.localPosition = OrigCameraPos + UnityEngine.Random.insideUnitSphere * ShakeAmount;
			ShakeDuration -= Time.deltaTime * DecreaseFactor;
	    }
	    else
		{
	      	ShakeDuration = 0f;
			gameObject.transform.localPosition = OrigCameraPos;
	    }
	}
}
