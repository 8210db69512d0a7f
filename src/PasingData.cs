/*
 * Holds one raw JSON string and reads top-level values from it by key. Each getter re-parses the
 * whole string with MiniJSON, so Deserialize only stores text, and after ParseClear every getter
 * returns its empty default.
 */
using UnityEngine;
using System.Collections.Generic;
using MyMiniJSON;

public class PasingData : Singleton<PasingData> {
	protected string Data;
	
	public PasingData()
	{
	}
	
	public void Deserialize( string data )
    {
		this.Data = data;
	}
	
	public void ParseClear( ) {
		this.Data = null;
	}

    public string GetValueString( string key )
    {
		if( this.Data == null )
        {
			return string.Empty;	
		}

        object _str = null;
        Dictionary<string, object>strdata = Json.Deserialize( this.Data ) as Dictionary<string, object>;
        if( strdata == null )
        {
            return string.Empty;
        }
        strdata.TryGetValue( key, out _str );

        // A missing key and a JSON null both give an empty string; other values are turned into
        // text with ToString.
        return ( null != _str )? _str.ToString() : string.Empty;
	}
	
	public int GetValueInt( string key )
    {
		string _str = this.GetValueString( key );
		if( string.IsNullOrEmpty( _str ) )
        {
			return 0;	
		}
		
		int _result = 0;
		// A failed parse leaves _result at 0, so "abc" and an absent key both read as 0.
		int.TryParse( _str, out _result );
		return _result;
	}
	
	public float GetValueFloat( string key )
    {
		string _str = this.GetValueString( key );
		if( string.IsNullOrEmpty( _str ) )
        {
			return 0f;
		}
		
		float _result = 0f;
		float.TryParse( _str, out _result );
		return _result;
	}
	
	public long GetValueLong( string key )
    {
		string _str = this.GetValueString( key );
		if( string.IsNullOrEmpty( _str ) )
        {
			return 0;	
		}
		
		long _result = 0;
		long.TryParse( _str, out _result );
		return _result;
	}
	
	public bool GetValue<T>( string key, ref T value ) {
		if( this.Data == null )
        {
			return false;	
		}		
		
		object _obj = null;
		Dictionary<string, object>jasondata = Json.Deserialize( this.Data ) as Dictionary<string, object>;
        if( jasondata == null )
        {
            return false;
        }
        jasondata.TryGetValue( key, out _obj );

		if( _obj != null )
        {
			// The cast throws InvalidCastException when the stored object does not fit T; a
			// missing key or JSON null leaves value untouched and still returns true.
			value = (T) _obj;
		}
		return true;
	}
}
