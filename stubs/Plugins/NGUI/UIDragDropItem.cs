// NGUI stand-in: UIDragDropItem, an item the touch drags (or drags a copy of) and drops on the object under the touch.
using System.Collections;
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    public bool cloneOnDrag;

    protected Transform mTrans;
    protected Transform mParent;
    protected Collider mCollider;
    protected UIGrid mGrid;
    protected UITable mTable;
    protected UIDragScrollView mDragScrollView;
    bool mDragging;

    void OnDragStart()
    {
        if (!enabled)
        {
            return;
        }
        if (!cloneOnDrag)
        {
            StartDragging();
            return;
        }
        GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
        clone.transform.localPosition = transform.localPosition;
        UICamera.currentTouch.pressed = clone;
        clone.GetComponent<UIDragDropItem>().StartDragging();
    }

    // The item lets the touch see through it to the surface below while it is dragged.
    void StartDragging()
    {
        mTrans = transform;
        mParent = mTrans.parent;
        mCollider = GetComponent<Collider>();
        mDragScrollView = GetComponent<UIDragScrollView>();
        if (mCollider != null)
        {
            mCollider.enabled = false;
        }
        if (mDragScrollView != null)
        {
            mDragScrollView.enabled = false;
        }
        mDragging = true;
    }

    void OnDrag(Vector2 delta)
    {
        if (!mDragging)
        {
            return;
        }
        Camera cam = UICamera.currentCamera;
        Vector2 pos = UICamera.currentTouch.pos;
        mTrans.position += cam.ScreenToWorldPoint(pos) - cam.ScreenToWorldPoint(pos - delta);
    }

    void OnDragEnd()
    {
        if (!mDragging)
        {
            return;
        }
        mDragging = false;
        OnDragDropRelease(UICamera.currentTouch.current);
    }

    // With no drop container in the game, a dropped copy goes and a dropped item stays under its parent, which lays it out again.
    protected virtual void OnDragDropRelease(GameObject surface)
    {
        if (cloneOnDrag)
        {
            Destroy(gameObject);
            return;
        }
        if (mCollider != null)
        {
            mCollider.enabled = true;
        }
        mTrans.parent = mParent;
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        if (mDragScrollView != null)
        {
            StartCoroutine(EnableDragScrollView());
        }
        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null)
        {
            mTable.repositionNow = true;
        }
        if (mGrid != null)
        {
            mGrid.repositionNow = true;
        }
        OnDragDropEnd();
    }

    protected virtual void OnDragDropEnd()
    {
    }

    protected IEnumerator EnableDragScrollView()
    {
        yield return new WaitForEndOfFrame();
        if (mDragScrollView != null)
        {
            mDragScrollView.enabled = true;
        }
    }
}
