using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One result text table (DEAD_DOC, LIVE_DOC, FIRST_*_DOC, END_*_DOC), rows keyed by ID. In
/// DEAD_DOC/LIVE_DOC the ID is the result id; FIRST_*/END_* rows also have a TYPE (HOME, QUIZ or a
/// theme) and RS_ID.
/// </summary>
public class DocTableManager : GameLocalTextDescManager
{
	/// <summary>
	/// With stringKey -1 (or a key this table lacks) a random row of docType is picked and its id
	/// is written back, so a later call on the paired table and GetTextData use the same row.
	/// Returns an empty string, leaving stringKey as it was, when no row fits.
	/// </summary>
	public string GetDocTypeRandomString(string docType, ref int stringKey)
	{
		StringTableDesc Desc = GetTextData(stringKey);
		if (Desc == null)
		{
			List<StringTableDesc> TypeList = new List<StringTableDesc>();
			foreach (DictionaryEntry Entry in _dataTable)
			{
				StringTableDesc Row = Entry.Value as StringTableDesc;
				if (Row.Type.Equals(docType))
				{
					TypeList.Add(Row);
				}
			}
			if (TypeList.Count == 0)
			{
				return string.Empty;
			}
			TypeList.Sort((StringTableDesc A, StringTableDesc B) => { return A.ID.CompareTo(B.ID); });
			Desc = TypeList[Random.Range(0, TypeList.Count)];
			stringKey = Desc.ID;
		}
		return Desc.Doc;
	}

	public StringTableDesc GetTextData(int stringKey)
	{
		return GetData<StringTableDesc>(stringKey);
	}
}
