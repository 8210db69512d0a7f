/*
 * Splits URL-encoded form bodies into name=value pairs and finds values by name, and EventHandler
 * turns a procedure name into a call to a same-named method on this component.
 */
using UnityEngine;

using System.Text;

// Sever data
public class ClientServer : Singleton<ClientServer> {

	public delegate void RequestDataListener( string Data );


	protected RequestDataListener SaveCallBack;
	
	
	
	public void EventHandler( string Proc, RequestDataListener Callback )
    {
		// For Proc "Login" this schedules CallLogin through Unity's Invoke with zero delay instead
		// of calling it directly.
		string MethodName = "Call" + Proc;
		base.Invoke( MethodName, 0.0f );
	}
	
	public void AUTHCHECKER( string Code )
    {
	
	}
	
	public string[] GetData( WWWForm Form )
    {
		string Body = System.Text.Encoding.UTF8.GetString( Form.data );
		if( Body == null )
        {
			return null;	
		}
		
		return Body.Split( '&' );
	}
	
	public string GetBody( string DataName, string[] Body )
    {
		for( int i=0; i < Body.Length; i++ )
        {
			string[] _Value = Body[i].Split ( '=' );
			if( _Value == null )
            {
				continue;	
			}
				
			// The name only has to contain DataName, so the first pair that contains it wins.
			if( !_Value[0].Contains ( DataName ) )
            {
				continue;	
			}
			return _Value[1];
		}
		return null;
	}
	
	public string ConvertJsonData()
    {
		return string.Empty;
	}
}
