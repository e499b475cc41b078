/*
 * Plain holder pairing an integer index with a float time value.
 */
using UnityEngine;

public class HeartData
{
    public int index;
    public float time;
}
