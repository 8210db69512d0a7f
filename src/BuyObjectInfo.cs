/*
 * Component that only stores an ID and a group ID on its game object.
 */
using UnityEngine;

public class BuyObjectInfo : MonoBehaviour {
    public int ID;
    public int GroupID;
}
