/*
 * Keeps an options blob in memory as Base64 of UTF-8 JSON text, loads it from a file, writes it
 * back, and reads or replaces single keys. Open resolves the path and reads the file. In the
 * Windows editor the file holds plain JSON, which is encoded to Base64 on load; elsewhere the file
 * text is kept as read. Each getter and SetValue decode SaveData and parse the whole JSON object
 * again, so nothing is cached between calls. Save writes to the path that Open stored, so Open
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MyMiniJSON;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Json을 Base64로 인코딩해서 보간하는 형식의 옵션 정보 저장.
/// </summary>
public class JsonBase64Data
{
	/// <summary>
	/// Base64 text of the JSON object, or null when nothing is loaded; the getters return their
	/// defaults while it is null.
	/// </summary>
	public string SaveData = null;
	
	
	/// <summary>
	/// Set only by Open; Save does nothing while it is still empty.
	/// </summary>
	private string _filePath = string.Empty;

	/// <summary>
	/// In the Windows editor the file sits in the process's current directory; on other platforms
	/// it sits under persistentDataPath, joined with "/".
	/// </summary>
	private static string GetOptionFilePath(string fileName)
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return Path.Combine(Directory.GetCurrentDirectory(), fileName);
		}

	    string SavePath = Application.persistentDataPath;
	    return SavePath + "/" + fileName;
	}

	public void FromBytes(byte[] Data)
	{
		FromString(Encoding.UTF8.GetString(Data));
	}

	/// <summary>
	/// Text that parses to a JSON object is encoded to Base64 before it is stored; any other text,
	/// including text that is already Base64, is stored unchanged, and null stores null.
	/// </summary>
	public void FromString(string data)
	{
		if (data != null)
		{
			var dic = Json.Deserialize(data) as Dictionary<string, object>;
			if (dic != null)
			{
				data = Convert.ToBase64String(Encoding.UTF8.GetBytes(data));
			}
		}

		SaveData = data;
	}

	/// <summary>
	/// Returns the UTF-8 bytes of the Base64 text, not of the decoded JSON, so FromBytes can read
	/// them back.
	/// </summary>
	public byte[] ToBytes()
	{
		return Encoding.UTF8.GetBytes(SaveData);
	}

	/// <summary>
	/// With create set, a missing file is created empty; without it, opening a missing file throws
	/// inside the try. Either way the method returns false, and the warning is logged only when
	/// create is set.
	/// </summary>
	public bool Open(string fileName, bool create)
	{
		try
		{
			// Json 파일 읽기.
			_filePath = GetOptionFilePath(fileName);

			FileMode modeToOpenWith = create ? FileMode.OpenOrCreate : FileMode.Open;
			FileStream sourceStream = new FileStream(_filePath, modeToOpenWith, FileAccess.Read);
			StreamReader dataReader = new StreamReader(sourceStream);
			SaveData = dataReader.ReadToEnd();
			dataReader.Close();
			sourceStream.Close();

			// An empty file leaves SaveData null, so getters return defaults and SetValue starts
			// from a new dictionary.
			if (!string.IsNullOrEmpty(SaveData))
			{
				// Only here does the file hold plain JSON, matching what Save writes on this
				// platform, so it is encoded to Base64 to match the in-memory form.
				if (Application.platform == RuntimePlatform.WindowsEditor)
				{
					var dic = Json.Deserialize(SaveData) as Dictionary<string, object>;
					if (dic != null)
					{
						SaveData = Convert.ToBase64String(Encoding.UTF8.GetBytes(SaveData));
					}
				}
			}
			else
				SaveData = null;


		}
		catch (Exception e)
		{
		    if (create)
		    {
                Debug.LogWarning("Open option error : " + e.ToString());
            }
			return false;
		}

		return true;
	}

	/// <summary>
	/// Only decodes Base64 to UTF-8 text; it does not parse the JSON. Text that is not valid Base64
	/// makes Convert.FromBase64String throw a FormatException.
	/// </summary>
	public string Deserialize( string Data)
	{
		byte[] base64Bytes = Convert.FromBase64String(Data); // 값을 바이트로 가져옴.
		string textString = Encoding.UTF8.GetString(base64Bytes); // 바이트를 string으로.

		return textString;
	}

	/// <summary>
	/// Decodes and parses the full blob on each call. A missing key or a null value gives an empty
	/// string; otherwise the value's ToString is returned, so {"vol":3} gives "3" for "vol".
	/// </summary>
	public string GetValueString(string key)
	{
		if (SaveData == null)
			return string.Empty;

		object value = null;

		byte[] base64Bytes = Convert.FromBase64String(SaveData);
		string textString = Encoding.UTF8.GetString(base64Bytes);
		var dic = Json.Deserialize(textString) as Dictionary<string, object>;

		dic.TryGetValue(key, out value);

		return value == null ? string.Empty : value.ToString();
	}

	/// <summary>
	/// Empty or unparsable text gives 0. For example, a stored 3.5 becomes "3.5", which
	/// int.TryParse rejects, so the result is 0 while GetValueFloat returns 3.5.
	/// </summary>
	public int GetValueInt(string key)
	{
		string resultString = GetValueString(key);
		if (string.IsNullOrEmpty(resultString))
		{
			return 0;
		}

		int result = 0;
		int.TryParse(resultString, out result);

		return result;
	}

	public float GetValueFloat(string key)
	{
		string resultString = GetValueString(key);
		if (string.IsNullOrEmpty(resultString))
		{
			return 0.0f;
		}

		float result = 0.0f;
		float.TryParse(resultString, out result);
		return result;
	}

	/// <summary>
	/// Same path as GetValueInt, with the wider long range.
	/// </summary>
	public long GetValueLong(string key)
	{
		string resultString = GetValueString(key);
		if (string.IsNullOrEmpty(resultString))
		{
			return 0;
		}

		long result = 0;
		long.TryParse(resultString, out result);

		return result;
	}

	/// <summary>
	/// Returns false only when SaveData is null. For a missing key it still returns true and leaves
	/// value unchanged. The cast unboxes directly, so T must match the runtime type the JSON parser
	/// produced, or the cast throws.
	/// </summary>
	public bool GetValue<T>(string key, ref T value)
	{
		if (SaveData == null)
			return false;

		object outValue = null;

		byte[] base64Bytes = Convert.FromBase64String(SaveData);
		string textString = Encoding.UTF8.GetString(base64Bytes);

		var dic = Json.Deserialize(textString) as Dictionary<string, object>;

		dic.TryGetValue(key, out outValue);

		if (outValue != null)
			value = (T)outValue;
		return true;
	}

	/// <summary>
	/// Remove then Add replaces any earlier entry for the key. The whole dictionary is serialized
	/// and re-encoded, but only in memory; Save must be called to write the file.
	/// </summary>
	public void SetValue(string key, object value)
	{
		Dictionary<string, object> dic;
		if (SaveData == null)
		{
			dic = new Dictionary<string, object>();
		}
		else
		{
			byte[] base64Bytes = Convert.FromBase64String(SaveData);
			string textString = Encoding.UTF8.GetString(base64Bytes);

			dic = Json.Deserialize(textString) as Dictionary<string, object>;
		}

		dic.Remove(key);
		dic.Add(key, value);
		string jsonString = Json.Serialize(dic);
		SaveData = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonString));
	}

	public void Save()
	{
		if (SaveData != null &&
			!string.IsNullOrEmpty(_filePath))
		{
			// Decoded before the file is opened, so text that is not Base64 throws with the file untouched.
			byte[] base64Bytes = Convert.FromBase64String(SaveData);
			string textString = Encoding.UTF8.GetString(base64Bytes);

			// Truncate needs the file to exist already, which Open with create set guarantees.
			FileStream sourceStream = new FileStream(_filePath, FileMode.Truncate, FileAccess.Write);
			StreamWriter dataWriter = new StreamWriter(sourceStream);
			// Writes plain JSON in the Windows editor and Base64 elsewhere, the same forms that
			// Open expects on each platform.
			dataWriter.Write((Application.platform == RuntimePlatform.WindowsEditor) ? textString : SaveData);
			dataWriter.Close();
			sourceStream.Close();
		}
	}
}
