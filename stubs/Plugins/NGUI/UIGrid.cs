// NGUI stand-in: UIGrid, which lays its children out in cells, in rows or columns, in the order its sorting gives.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    // The children in cell order: the child order, or by name, or left to right, or top to bottom.
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
        {
            if (!hideInactive || t.gameObject.activeSelf)
            {
                list.Add(t);
            }
        }
        switch (sorting)
        {
            case Sorting.Alphabetic:
                return list.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();
            case Sorting.Horizontal:
                return list.OrderBy(t => t.localPosition.x).ToList();
            case Sorting.Vertical:
                return list.OrderByDescending(t => t.localPosition.y).ToList();
        }
        return list;
    }

    public void Reposition()
    {
        Reposition(false);
    }

    // [mod] Cells go right (and rows down), or down (and columns right); animated, the children spring to their cells.
    public void Reposition(bool animate)
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int cell = maxPerLine > 0 ? i % maxPerLine : i;
            Vector3 pos = arrangement == Arrangement.Horizontal
                ? new Vector3(cell * cellWidth, -line * cellHeight, list[i].localPosition.z)
                : new Vector3(line * cellWidth, -cell * cellHeight, list[i].localPosition.z);
            if (animate)
            {
                SpringPosition.Begin(list[i].gameObject, pos, 15f);
            }
            else
            {
                list[i].localPosition = pos;
            }
        }
        UIScrollView scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scroll != null)
        {
            scroll.InvalidateBounds();
        }
    }
}
