/*
 * Stores food in a dictionary of square grid cells, so a snake head only checks the food in the
 * nine cells around its own cell. Add files each food under its position at the time it is added.
 * Eat hides and removes every active food within the head's reach and adds length for each one.
 * InitGrid sets the cell size and empties the grid; keys made with the old size would not match.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

/// <summary>The map's food in grid cells of the map's grid size, so a head looks only near itself.</summary>
public class SceneFoodManager : Singleton<SceneFoodManager>
{
    private float mGrid = 50f;
    private Dictionary<long, List<Food>> mCells = new Dictionary<long, List<Food>>();

    public void InitGrid(int grid)
    {
        if (grid > 0)
        {
            mGrid = grid;
        }
        else
        {
            // A grid size of zero or less falls back to 50.
            mGrid = 50f;
        }
        mCells.Clear();
    }

    private int Floor(float v)
    {
        // Floor rather than truncation keeps negative coordinates in their own cells. With a grid
        // of 50, x = -10 gives cell -1 and x = 10 gives cell 0.
        return (int)System.Math.Floor(v / mGrid);
    }

    private long Cell(int x, int y)
    {
        // x goes in the high 32 bits. y is cast to uint, so a negative y does not spread its sign
        // bits over x. For example, x = 1 and y = -1 give 0x1_FFFFFFFF.
        return ((long)x << 32) | (uint)y;
    }

    public void Add(Food food)
    {
        Vector3 p = food.transform.position;
        long key = Cell(Floor(p.x), Floor(p.z));
        List<Food> list;
        if (!mCells.TryGetValue(key, out list))
        {
            list = new List<Food>();
            mCells[key] = list;
        }
        list.Add(food);
    }

    /// <summary>The snake eats the food its head touches: each makes it one longer.</summary>
    public void Eat(SnakeBase snake)
    {
        int cx = Floor(snake.mPos.x);
        int cy = Floor(snake.mPos.z);
        // Only the 3x3 block of cells is searched, so all touched food is found only while the
        // reach stays within one grid size.
        float reach = snake.GetR() + 2f;
        for (int x = cx - 1; x <= cx + 1; x++)
        {
            for (int y = cy - 1; y <= cy + 1; y++)
            {
                List<Food> list;
                if (!mCells.TryGetValue(Cell(x, y), out list))
                {
                    continue;
                }
                // Walks backwards so RemoveAt does not skip the next entry.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    Vector3 d = list[i].transform.position - snake.mPos;
                    // Distance is measured on the ground plane only.
                    d.y = 0;
                    if (list[i].gameObject.activeInHierarchy && d.magnitude <= reach)
                    {
                        list[i].gameObject.SetActive(false);
                        list.RemoveAt(i);
                        snake.mSnakeData.SetLength(snake.mSnakeData.hp + 1);
                    }
                }
            }
        }
    }
}
