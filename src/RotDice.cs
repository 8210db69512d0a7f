/*
 * Spins a die with a decaying rotation speed while StartDice is set. ShowDiceDir either tweens the
 * die's scale up from zero or hides it by resetting scale, speed and its camera. ChangeSceneDelay
 * hides the die after a wait and then runs the next-state callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RotDice : MonoBehaviour {

	public float Force = 1000.0f;
	public float Accel = 100.0f;
	public bool StartDice;

	public Vector3 OriginalPos;

	public Rigidbody DiceRigid;

	public Camera DiceCamera;

	public void ShowDiceDir( bool Show = false )
	{
		if( Show == false )
		{
			TweenScale _tweenScale = this.gameObject.GetComponent<TweenScale>();
			if( _tweenScale != null ) {
				Destroy( _tweenScale );
			}

			// This is the same resting scale that the show tween ends on.
			this.gameObject.transform.localScale = new Vector3( 1.0f, 0.95f, 0.85f );
			StartDice = false;
			Force = 1000.0f;

			DiceCamera.gameObject.SetActive( false );
		}
		else
		{
			this.gameObject.transform.localScale = Vector3.zero;
			
			TweenScale _tweenScale = this.gameObject.GetComponent<TweenScale>();
			if( _tweenScale != null ) {
				Destroy( _tweenScale );
				
				// The old tween is destroyed and a fresh one is added, so playback starts again
				// from zero scale.
				_tweenScale = this.gameObject.AddComponent<TweenScale>();
				_tweenScale.from = Vector3.zero;
				_tweenScale.to = new Vector3( 1.0f, 0.95f, 0.85f );
				_tweenScale.duration = 0.3f;
				_tweenScale.ignoreTimeScale = false;
			}
			else
			{
				_tweenScale = this.gameObject.AddComponent<TweenScale>();
				_tweenScale.from = Vector3.zero;
				_tweenScale.to = new Vector3( 1.0f, 0.95f, 0.85f );
				_tweenScale.duration = 0.3f;
				_tweenScale.ignoreTimeScale = false;
			}
			
			StartDice = true;
		}
	}

	public IEnumerator ChangeSceneDelay( System.Action NextState, float Time = 3.0f )
	{
		yield return new WaitForSeconds( Time );
		StartDice = false;
		ShowDiceDir( false );

		if( NextState != null )
			NextState();
	}
	
	// Update is called once per frame
	void Update () {
		if( StartDice == true )
		{
			// Speed falls by Accel per second down to a floor of 100: with Force 1000 and Accel
			// 100 it reaches the floor after 9 seconds.
			Force -= ( Time.deltaTime *Accel );

			if( Force <= 100.0f )
				Force = 100.0f;

			this.gameObject.transform.Rotate( new Vector3( 0.5f, 1.0f, 0.5f ) * Force *Time.deltaTime );
		}
	}
}
