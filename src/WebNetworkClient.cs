/*
 * Sends GET and POST requests to the game server as coroutines, keeps the first session cookie the
 * server sets on GameManager, and passes each reply text to a callback, or an empty string on
 * error. A POST also sets a lock that Update counts toward a 15 second timeout; the timeout fires
 * the pending callback with an empty string and disposes the request. LockValueFlag turns that
 * timeout on or off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WebNetworkClient : Singleton<WebNetworkClient> {

	public delegate void RequestGetListener( string data );
	public delegate void RequestDataListener( string Data );
	public delegate void RequestPosListener( string proc, string data);
	
	public event RequestPosListener OnRequestListener;
	
	public bool AuthLockNotFlag = true;
	
	protected bool LockFlag;
	protected float TimeOutCheckTime;
	protected WWW Postwww;
	
	protected RequestDataListener SaveCallBack;
	
	public WebNetworkClient()
	{
	}
	
	public void LockValueFlag( bool AuthFlag )
	{
		AuthLockNotFlag = AuthFlag;
	}
	
	public void Update()
	{
		// With AuthLockNotFlag true, which is the default, the timeout is off and LockFlag and
		// SaveCallBack are left as they are.
		if( AuthLockNotFlag == true )
			return;
		
		if( LockFlag == true ) {
			TimeOutCheckTime += Time.deltaTime;
			if( TimeOutCheckTime >= 15.0f ) {
				TimeOutCheckTime = 0.0f;
				LockFlag = false;
				
				if( this.SaveCallBack != null ) {
					this.SaveCallBack( string.Empty );	
				}
				
				if( Postwww != null ) {
					Postwww.Dispose();
					Postwww = null;
				}
			}
		}
		else {
			// While no POST is pending the timer stays at zero, so each POST gets the full 15
			// seconds.
			this.TimeOutCheckTime = 0.0f;
			this.SaveCallBack = null;
		}
	}
	
	public IEnumerator WebGetData( string proc, RequestDataListener CallBack )
    {
        if ( proc == null ) yield return null;

        // Get Cookie
        Hashtable Table = new Hashtable();
        Table["Cookie"] = Singleton<GameManager>.Instance.Cookie;
        
        // A local, not the Postwww field, so the timeout in Update never sees GET requests.
        WWW Getwww = new WWW(Singleton<GameManager>.Instance.ServerURL + proc);

        yield return Getwww;

        if (Getwww == null) yield return null;

        if ( Getwww != null ) {
			if ( Getwww.isDone && Getwww.error == null )
            {
				// Only the first Set-Cookie seen is kept; later responses never replace a stored
				// cookie.
				if( Singleton<GameManager>.Instance.Cookie == null && Getwww.responseHeaders.ContainsKey( "SET-COOKIE" ) )
					Singleton<GameManager>.Instance.Cookie = Getwww.responseHeaders["SET-COOKIE"];
				
				if( CallBack != null )
					CallBack( Getwww.text );
			}
			else {
				Debug.Log( "[POST_ERR] = [PROTOCAL] :" + proc + " [ERROR] :" + Getwww.error );
				if( CallBack != null )
					CallBack( string.Empty );
			}
		}
		else if( CallBack != null )
			CallBack( string.Empty );

    }

	//server POST - Coroutine Message
	//ServerGetまたはServerPostで使用Coroutine 함수
	public IEnumerator WebPostData( string proc, WWWForm packetdata, RequestDataListener CallBack )
    {
        // A null form ends the coroutine without calling back.
        if ( packetdata == null ) yield break;

        // Every POST also carries the device's unique identifier in the UUID field.
        if ( packetdata != null )
            packetdata.AddField( "UUID", SystemInfo.deviceUniqueIdentifier );

        //헤더 추가
        Dictionary<string, string> Table = new Dictionary<string, string>();
        if( Singleton<GameManager>.Instance.Cookie == null )
            Postwww = new WWW( Singleton<GameManager>.Instance.ServerURL + proc, packetdata );
        else {
            Table["Cookie"] = Singleton<GameManager>.Instance.Cookie;
            // This WWW constructor takes a header dictionary, so the form is passed as its raw
            // data.
            Postwww = new WWW( Singleton<GameManager>.Instance.ServerURL + proc, packetdata.data, Table );
        }
        // A POST started before this one ends takes over the field, so the reply is read from here.
        WWW Request = Postwww;

        // These two fields are what Update's timeout acts on.
        this.LockFlag = true;
		this.SaveCallBack = CallBack;
		
        yield return Request;
		
		// Cleared right after the reply so the timeout cannot fire the callback a second time; a
		// later POST keeps its own.
		if ( Postwww == Request ) {
			this.LockFlag = false;
			this.SaveCallBack = null;
		}
		
		// The timeout has already called back and disposed the request.
        if (Postwww == null) yield break;

        if ( Request != null ) {
			if ( Request.isDone && Request.error == null ) {
				if( Singleton<GameManager>.Instance.Cookie == null && Request.responseHeaders.ContainsKey( "SET-COOKIE" ) )
					Singleton<GameManager>.Instance.Cookie = Request.responseHeaders["SET-COOKIE"];
				
				if( CallBack != null )
					CallBack( Request.text );
			}
			else {
				Debug.Log( "[POST_ERR] = [PROTOCAL] :" + proc + " [ERROR] :" + Request.error );
				if( CallBack != null )
					CallBack( string.Empty );
			}
		}
		else if( CallBack != null )
			CallBack( string.Empty );
	}

	//ServerGetまたはServerPostで使用Coroutine受信関数
	public IEnumerator WaitForRequest( string proc, WWW www )
	{
		// Unlike the other two coroutines, this one reports through the OnRequestListener event
		// together with the procedure name, and sends nothing on error.
		yield return www;
		
		if( www.error == null )
		{
			if( Singleton<GameManager>.Instance.Cookie == null && www.responseHeaders.ContainsKey( "SET-COOKIE" ) )
				Singleton<GameManager>.Instance.Cookie = www.responseHeaders["SET-COOKIE"];

            if (OnRequestListener != null)
                OnRequestListener( proc, www.text );
		}
		else
			Debug.Log( "[POST_ERR] = [PROTOCAL] :" + proc + " [ERROR] :" + www.error );

	}
}
