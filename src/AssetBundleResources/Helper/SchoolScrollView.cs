/*
 * Extends the NGUI scroll view so its content bounds are measured once from the child widgets and
 * then kept, and callers can overwrite the horizontal or vertical extent by hand.
 * ReCalculateBuounds clears both flags and reads bounds to force a fresh measurement, and the two
 * Set methods start from the current bounds and replace only one axis.
 */
using UnityEngine;

public class SchoolScrollView : UIScrollView
{
    public override Bounds bounds
    {
        get
        {
            // Measures only when both flags are false and otherwise returns the cached mBounds, so
            // edits from the Set methods last until ReCalculateBuounds runs.
            if (!this.mSchoolCalculateBounds && !this.mCalculatedBounds)
            {
                this.mSchoolCalculateBounds = true;
                this.mCalculatedBounds = true;
                this.mTrans = this.transform;
                this.mBounds = NGUIMath.CalculateRelativeWidgetBounds(this.mTrans, this.mTrans);
            }
            return this.mBounds;
        }
    }

    public void ReCalculateBuounds()
    {
        this.mSchoolCalculateBounds = false;
        this.mCalculatedBounds = false;
        var bounds = this.bounds;
    }

    public void SetBoundsWidth(float left, float right)
    {
        Bounds temp_bounds = this.bounds;
        // Only x changes; left -200 and right 300 give a width of 500, while y and z stay as
        // measured.
        Vector3 vMin = this.bounds.min;
        vMin.x = left;
        temp_bounds.min = vMin;
        Vector3 vMax = this.bounds.max;
        vMax.x = right;
        temp_bounds.max = vMax;
        this.mBounds = temp_bounds;
    }

    public void SetBoundsHeight(float top, float bottom)
    {
        Bounds temp_bounds = this.bounds;
        Vector3 vMin = this.bounds.min;
        // top goes into max.y and bottom into min.y.
        vMin.y = bottom;
        temp_bounds.min = vMin;
        Vector3 vMax = this.bounds.max;
        vMax.y = top;
        temp_bounds.max = vMax;
        this.mBounds = temp_bounds;
    }

    bool mSchoolCalculateBounds;
}
