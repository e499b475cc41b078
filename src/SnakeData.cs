using System.Collections.Generic;
using Protocol;
using UnityEngine;

/// <summary>
/// A snake's state: who it is, its size and its body points (nodeList2, head first, one unit
/// apart, as many as clientNum).
/// </summary>
public class SnakeData
{
    public PsElementType elementType;
    public string playerId = string.Empty;
    public string name = string.Empty;
    public PsCampType camp;
    public string skinID;
    public int skinLevel = 1;
    public float r;
    public int hp;
    public bool active;
    public int clientNum;
    /// <summary>The points the body is built from.</summary>
    public List<Vector2> nodeList = new List<Vector2>();
    public List<Vector2> nodeList2 = new List<Vector2>();

    public SnakeData(string skinID, float r, float length, bool active)
    {
        this.skinID = skinID;
        this.r = r;
        this.hp = (int)length;
        this.clientNum = (int)length;
        this.active = active;
    }

    /// <summary>The head moved to (x, y): a new point once a unit from the last, the tail cut to clientNum.</summary>
    public void updatePos2(float x, float y)
    {
        Vector2 head = new Vector2(x, y);
        if (nodeList2.Count < 2 || Vector2.Distance(head, nodeList2[1]) >= 1f)
        {
            nodeList2.Insert(0, head);
        }
        else
        {
            nodeList2[0] = head;
        }
        while (nodeList2.Count > clientNum && nodeList2.Count > 1)
        {
            nodeList2.RemoveAt(nodeList2.Count - 1);
        }
    }

    public void SetLength(int length)
    {
        hp = length;
        clientNum = Mathf.Max(1, length);
    }
}
