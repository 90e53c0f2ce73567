// NGUI stand-in: UIWrapContent, an endless list: as the scroll view moves, children that leave one end are re-used at the other.
// [mod] The child at index i sits at (i + 1) * itemSize along the scroll axis; minIndex..maxIndex limits the indices (equal: no limit).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public bool cullContent = true;
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;

    protected Transform mTrans;
    protected UIPanel mPanel;
    protected UIScrollView mScroll;
    protected bool mHorizontal;
    protected List<Transform> mChildren = new List<Transform>();
    Vector3 mPanelPos;

    // The children go to their slots, and the view to the first slots: the left end, or the bottom end, since indices grow along the axis.
    protected virtual void Start()
    {
        SortBasedOnScrollMovement();
        if (mScroll != null)
        {
            mScroll.SetDragAmount(0f, mHorizontal ? 0f : 1f, true);
        }
        WrapContent();
    }

    // The panel moved (the list scrolled): wrap again.
    void LateUpdate()
    {
        if (mPanel != null && mPanel.transform.localPosition != mPanelPos)
        {
            mPanelPos = mPanel.transform.localPosition;
            WrapContent();
        }
    }

    protected bool CacheScrollView()
    {
        mTrans = transform;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mScroll = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
        if (mScroll == null)
        {
            return false;
        }
        mHorizontal = mScroll.movement == UIScrollView.Movement.Horizontal;
        mPanelPos = mPanel.transform.localPosition;
        return true;
    }

    // Takes the children in their order along the scroll axis and places them at their slots.
    public void SortBasedOnScrollMovement()
    {
        if (!CacheScrollView())
        {
            return;
        }
        mChildren = mTrans.Cast<Transform>().OrderBy(t => Axis(t.localPosition)).ToList();
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            t.localPosition = mHorizontal ? new Vector3((i + 1) * itemSize, 0f, 0f) : new Vector3(0f, (i + 1) * itemSize, 0f);
            UpdateItem(t, i);
        }
        mScroll.InvalidateBounds();
    }

    protected float Axis(Vector3 v)
    {
        return mHorizontal ? v.x : v.y;
    }

    protected int IndexOf(Transform t)
    {
        return Mathf.RoundToInt(Axis(t.localPosition) / itemSize) - 1;
    }

    protected bool InRange(int index)
    {
        return minIndex == maxIndex || (minIndex <= index && index <= maxIndex);
    }

    // The view's bottom-left and top-right corners in this object's space.
    protected void ViewCorners(out Vector3 min, out Vector3 max)
    {
        Vector3[] c = mPanel.localCorners;
        min = mTrans.InverseTransformPoint(mPanel.transform.TransformPoint(c[0]));
        max = mTrans.InverseTransformPoint(mPanel.transform.TransformPoint(c[2]));
    }

    // A child more than half the list's length away from the view's centre jumps by the list's length, when its new index is in range;
    // with culling, only the children near the view stay active.
    public virtual void WrapContent()
    {
        if (mScroll == null && !CacheScrollView())
        {
            return;
        }
        float extents = itemSize * mChildren.Count * 0.5f;
        Vector3 min, max;
        ViewCorners(out min, out max);
        float center = (Axis(min) + Axis(max)) * 0.5f;
        float half = (Axis(max) - Axis(min)) * 0.5f + itemSize;
        bool allWithinRange = true;
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            float distance = Axis(t.localPosition) - center;
            if (distance < -extents || distance > extents)
            {
                float jump = distance < 0f ? extents * 2f : -extents * 2f;
                Vector3 pos = t.localPosition;
                Vector3 moved = mHorizontal ? new Vector3(pos.x + jump, pos.y, pos.z) : new Vector3(pos.x, pos.y + jump, pos.z);
                if (InRange(Mathf.RoundToInt(Axis(moved) / itemSize) - 1))
                {
                    t.localPosition = moved;
                    distance += jump;
                    UpdateItem(t, i);
                }
                else
                {
                    allWithinRange = false;
                }
            }
            if (cullContent && !UICamera.IsPressed(t.gameObject))
            {
                NGUITools.SetActive(t.gameObject, distance > -half && distance < half, false);
            }
        }
        mScroll.restrictWithinPanel = !allWithinRange;
    }

    // [mod] Children whose index left the range are hidden.
    public void UnableOverRangeItems()
    {
        foreach (Transform t in mChildren)
        {
            if (!InRange(IndexOf(t)))
            {
                NGUITools.SetActive(t.gameObject, false, false);
            }
        }
    }

    protected void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem != null)
        {
            onInitializeItem(item.gameObject, index, IndexOf(item));
        }
    }
}
