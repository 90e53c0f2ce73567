/*
 * Pages the attached GKUIScrollView forward after every 3.5 seconds of idle time. Each frame,
 * Update compares the scroll view's local position with the last one seen and restarts the timer
 * on any change, so dragging postpones the next page. PauseAutoScroll stops the countdown
 * altogether.
 */
using GameKit;
using UnityEngine;

[RequireComponent( typeof( GKUIScrollView ) )]
public class AutoScrollFunction : MonoBehaviour
{
    private static readonly float moveInterval = 3.5f;

    private float currentTime = 0.0f;
    private bool paused = false;
    private Vector3? scrollViewPreviousPosition = null;

    private GKUIScrollView scrollView;

    private GKUIScrollView ScrollView
    {
        get
        {
            if (scrollView == null)
            {
                scrollView = gameObject.GetComponent<GKUIScrollView>();
            }

            return scrollView;
        }
    }

    public void RestartTimer()
    {
        currentTime = 0.0f;
    }

    public void PauseAutoScroll(bool paused)
    {
        this.paused = paused;
        currentTime = 0.0f;
    }

    void Update()
    {
        // Nothing happens while paused or while the view has no items.
        if (paused || ScrollView.Items == null || ScrollView.Items.Count == 0)
        {
            return;
        }

        Vector3 currentPosition = ScrollView.GetScrollView().transform.localPosition;
        // The first measured frame only records the position, so it never counts as movement.
        if(scrollViewPreviousPosition == null)
        {
            scrollViewPreviousPosition = currentPosition;
        }
        if(scrollViewPreviousPosition != currentPosition)
        {
            RestartTimer();
            scrollViewPreviousPosition = currentPosition;
        }

        currentTime += Time.deltaTime;
        // The page turns on the first frame after more than 3.5 s of unchanged position, and the
        // timer then starts again from zero.
        if (currentTime > moveInterval)
        {
            ScrollView.PagingNext();
            
            currentTime = 0.0f;
        }
    }
}
