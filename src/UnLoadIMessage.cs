/*
 * Pairs an arbitrary data object with an integer id given at construction.
 */
using UnityEngine;
using FrameBase;

public class UnLoadIMessage
{
    public object data;
    public int id;

    public UnLoadIMessage(object m, int i)
    {
        data = m;
        id = i;
    }
}
