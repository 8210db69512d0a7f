/*
 * Holds a list of part objects and can deactivate all of them at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelObjectInfo : MonoBehaviour {

    public List<GameObject> PartsLvDataInfo;

    public LevelObjectInfo() {

    }

    /// <summary>
    /// Only deactivates parts; nothing in this class activates them again.
    /// </summary>
    public void ClearPartsData() {
        foreach (var data in PartsLvDataInfo) {
            data.SetActive(false);

        }
    }
}
