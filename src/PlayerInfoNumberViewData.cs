/*
 * Holds an empty message handler for the number panel and a comparer that orders strings by their
 * integer value.
 */
using FrameBase;
using Protocol;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PlayerInfoNumberViewData : IMessageHandler, IUIData
{
    public PlayerInfoNumberViewData()
    {

    }

    public void RegistMessageHandler()
    {
    }
    public void UnRegistMessageHandler()
    {
    }
    public void HandleMessage(object message, int id)
    {
    }

}

public class CCComparer : IComparer<string>
{
    public int Compare(string left, string right)
    {

        // Both strings are parsed as integers, so non-numeric text makes int.Parse throw.
        if (int.Parse(left) >= int.Parse(right))
        {
            return 1;
        }
        return -1;
    }
}
