/*
 * Abstract base for stores that keep loaded objects in one Hashtable keyed by int or string, with
 * typed lookups and enumeration over the stored values; datalist tracks load progress per item,
 * and subclasses supply the asset bundle loading.
 */
using System.Collections;
using System.Collections.Generic;

namespace Data {
	
	public abstract class DataManager : IEnumerable 
	{
		public class LoadData
		{
			public string dataname;
			public bool isloaded;
			public float progress;
			public float pastprogress;

			public LoadData( string name, bool load, float provalue )
			{
				dataname = name;
				isloaded = load;
				progress = provalue;
				pastprogress = 0.0f;
			}
		}

		public List<LoadData> datalist = new List<LoadData>();

		public Hashtable _dataTable = new Hashtable();

		/// <summary>
		/// Remove comes first so this overwrites: Hashtable.Add throws on an existing key, and
		/// Remove on a missing key does nothing.
		/// </summary>
		public void AddData( int key, object value )
		{
			_dataTable.Remove( key );
			_dataTable.Add( key, value );
		}

		public object GetData( int key )
		{
			if( _dataTable.Contains( key ) )
			{
				return _dataTable[key];
			}

			return null;
		}
		
		public void AddData( string key, object value )
		{
			_dataTable.Remove( key );
			_dataTable.Add( key, value );
		}
		
		public object GetData( string key )
		{
			if( _dataTable.Contains( key ) )
			{
				return _dataTable[key];
			}

			return null;
		}
		
		/// <summary>
		/// Returns null both for a missing key and for a stored value that is not a T.
		/// </summary>
		public T GetData<T>( int key ) where T : class 
		{
			return this.GetData( key ) as T;
		}

		public T GetData<T>( string key ) where T : class 
		{
			return this.GetData( key ) as T;
		}      

		public IEnumerator GetEnumerator()
		{
			return _dataTable.Values.GetEnumerator();
		}
		
		public abstract void LoadAssetBundle( string url, int Version = -1 );
	}
}
