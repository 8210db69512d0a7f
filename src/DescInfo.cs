/*
 * Plain data holder with a name and three public numeric fields, no logic.
 */
using UnityEngine;


public class DescInfo
{
    public string Name;
    public int Helth;
    public float Speed;
    public float Power;
}
