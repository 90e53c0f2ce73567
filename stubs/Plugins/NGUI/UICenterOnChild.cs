// NGUI stand-in: UICenterOnChild, which springs the scroll view so that one of this object's children sits at the view's centre.
// [mod] minIndex..maxIndex (by the children's order along the scroll axis) limits which children may be centred; -1: no limit.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public SpringPanel.OnFinished onFinished;
    public OnCenterCallback onCenter;
    public int minIndex = -1;
    public int maxIndex = -1;

    UIScrollView mScrollView;
    GameObject mCenteredObject;

    public GameObject centeredObject
    {
        get { return mCenteredObject; }
    }

    void OnEnable()
    {
        mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (mScrollView != null)
        {
            mScrollView.onDragFinished += OnDragFinished;
        }
    }

    void OnDisable()
    {
        if (mScrollView != null)
        {
            mScrollView.onDragFinished -= OnDragFinished;
        }
    }

    void OnDragFinished()
    {
        if (enabled)
        {
            Recenter();
        }
    }

    // The view's centre in the panel's space.
    Vector3 ViewCenter(UIPanel panel)
    {
        Vector3[] c = panel.localCorners;
        return (c[0] + c[2]) * 0.5f;
    }

    // Centres on the active child nearest the view's centre, among those in the index range.
    public void Recenter()
    {
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (mScrollView == null)
            {
                return;
            }
        }
        UIPanel panel = mScrollView.panel;
        Vector3 center = ViewCenter(panel);
        bool horizontal = mScrollView.canMoveHorizontally;
        List<Transform> children = transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy)
            .OrderBy(t => horizontal ? t.localPosition.x : -t.localPosition.y).ToList();
        Transform closest = null;
        float best = float.MaxValue;
        for (int i = 0; i < children.Count; i++)
        {
            if ((minIndex != -1 && i < minIndex) || (maxIndex != -1 && i > maxIndex))
            {
                continue;
            }
            Vector3 d = panel.transform.InverseTransformPoint(children[i].position) - center;
            float dist = d.x * d.x + d.y * d.y;
            if (dist < best)
            {
                best = dist;
                closest = children[i];
            }
        }
        CenterOn(closest);
    }

    // Springs the panel so the target lands at the view's centre, along the directions the scroll view moves.
    public void CenterOn(Transform target)
    {
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        }
        mCenteredObject = target != null ? target.gameObject : null;
        if (target != null && mScrollView != null)
        {
            UIPanel panel = mScrollView.panel;
            Vector3 d = ViewCenter(panel) - panel.transform.InverseTransformPoint(target.position);
            if (!mScrollView.canMoveHorizontally)
            {
                d.x = 0f;
            }
            if (!mScrollView.canMoveVertically)
            {
                d.y = 0f;
            }
            d.z = 0f;
            SpringPanel.Begin(panel.gameObject, panel.transform.localPosition + d, springStrength).onFinished = onFinished;
        }
        if (onCenter != null)
        {
            onCenter(mCenteredObject);
        }
    }
}
