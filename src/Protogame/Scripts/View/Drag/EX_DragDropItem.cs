/*
 * Overrides NGUI's drop handling so that a LuaBehaviour on the release surface is asked first,
 * through OnDragDropEnd, with the dragged object and DataKey. If it returns false, a cloned item
 * is destroyed; otherwise the item goes back under mParent and its grid, table and scroll view are
 * refreshed.
 */
using SLua;
using UnityEngine;
using Debug = UnityEngine.Debug;


public class EX_DragDropItem : UIDragDropItem
{
    public string DataKey;

    protected override void OnDragDropRelease(GameObject surface)
    {
        if (surface != null)
        {
            LuaBehaviour luaBehav = surface.GetComponent<LuaBehaviour>();
            if (luaBehav != null)
            {
                if (!luaBehav.OnDragDropEnd(this.gameObject, DataKey))
                {
                    if (cloneOnDrag)
                    {
                        Destroy(gameObject);
                    }
                    else
                    {
                        mTrans.parent = mParent;
                        mParent = mTrans.parent;
                        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
                        mTable = NGUITools.FindInParents<UITable>(mParent);

                        if (mDragScrollView != null)
                            StartCoroutine(EnableDragScrollView());

                        NGUITools.MarkParentAsChanged(gameObject);

                        if (mTable != null) mTable.repositionNow = true;
                        if (mGrid != null) mGrid.repositionNow = true;
                    }
                    OnDragDropEnd();
                    return;
                }
            }
        }

        // Reached when there is no surface, when the surface has no LuaBehaviour, or when
        // OnDragDropEnd returned true.
        base.OnDragDropRelease(surface);
    }
}
