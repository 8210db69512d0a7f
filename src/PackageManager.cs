/*
 * Keeps a duplicate-free list of event IDs for each package ID. AddPackageData creates a package's
 * entry on first use and appends an event ID only if it is not already there. FindPackageData
 * returns the stored list, or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class PackageManager: Singleton<PackageManager> {

    public Dictionary<int, SharedData.EventDataList> PackageDataManager = new Dictionary<int, SharedData.EventDataList>();

    /// <summary>
    /// For example, adding event 5 twice to package 3 leaves that package's list holding 5 once.
    /// The entry is created before the duplicate check, so the first call for a package always
    /// stores the ID.
    /// </summary>
    public void AddPackageData(int PackageID, int EventID) {
        SharedData.EventDataList EventList = null;
        int CheckEventIndex = 0;

        if (!this.PackageDataManager.TryGetValue(PackageID, out EventList)) {
            EventList = new SharedData.EventDataList();
            this.PackageDataManager.Add(PackageID, EventList);
        }

        // FindIndex returns -1 when nothing matches, so any other result means the ID is already stored.
        CheckEventIndex = EventList.DataList.FindIndex(
        delegate (int temp) {
            return temp.Equals(EventID);
        });

        if (CheckEventIndex != -1) {
            return;
        }
        EventList.DataList.Add(EventID);

    }

    public SharedData.EventDataList FindPackageData(int PackageID) {
        SharedData.EventDataList EventList = null;


        // Both an empty map and an unknown ID return null, so callers must check for null.
        if (this.PackageDataManager.Count == 0) {
            return null;
        }

        if (!this.PackageDataManager.TryGetValue(PackageID, out EventList)) {
            return null;
        }

        return EventList;
    }
}
