// NGUI stand-in: UITable, which lays its active children out in rows of a number of columns, each cell as big as its contents.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool repositionNow;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    // Children go left to right from the top-left corner, a new row after every "columns" of them (0: one row); each column is as wide
    // as its widest child and each row as tall as its tallest.
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
        {
            // Inactive children are always skipped; NGUI's UITable skips them only with
            // hideInactive, and can also sort.
            if (t.gameObject.activeSelf)
            {
                list.Add(t);
            }
        }
        int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
        Bounds[] b = list.ConvertAll(t => NGUIMath.CalculateRelativeWidgetBounds(t, t)).ToArray();
        float[] widths = new float[cols];
        float[] heights = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; i++)
        {
            widths[i % cols] = Mathf.Max(widths[i % cols], b[i].size.x);
            heights[i / cols] = Mathf.Max(heights[i / cols], b[i].size.y);
        }
        float y = 0f;
        for (int row = 0, i = 0; row < heights.Length; row++)
        {
            float x = 0f;
            for (int col = 0; col < cols && i < list.Count; col++, i++)
            {
                list[i].localPosition = new Vector3(x + padding.x - b[i].min.x, y - padding.y - b[i].max.y, list[i].localPosition.z);
                x += widths[col] + padding.x * 2f;
            }
            y -= heights[row] + padding.y * 2f;
        }
    }
}
