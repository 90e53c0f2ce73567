/*
 * Plays a slider SE while the UIScrollBar scrolls, once its value has moved by a threshold scaled
 * to the bar size and more than 100 ms have passed since the last sound.
 */
using UnityEngine; 
using System; 

[RequireComponent(typeof(UIScrollBar))]
public class ScrollbarSoundFunction : MonoBehaviour
{
    [SerializeField]
    private string SoundName = "se_slider";

    private float threshold = 0.2f; 
    private float scrollbarValue;
    private DateTime previousSoundTime; 

    private bool inited = false; 
    UIScrollBar _scrollbar;
    UIScrollBar scrollbar{
        get{ return _scrollbar ?? (_scrollbar= this.gameObject.GetComponent<UIScrollBar>()); }
    }

    private void Awake(){
        scrollbarValue= scrollbar.value;
        previousSoundTime= DateTime.Now; 
    } 


    private void Update()
    {
        float v = Math.Abs(scrollbar.value - scrollbarValue); 
        DateTime now = DateTime.Now; 
        // The required step shrinks with the bar: barSize 0.5 needs a change of 0.1 and 0.1 needs
        // 0.02. Bars of 0.01 or smaller never sound.
        if(scrollbar.barSize > 0.01f && threshold * scrollbar.barSize <= v)
        {
            if((now - previousSoundTime).TotalMilliseconds > 100)
            {
                // The first qualifying change only resets the reference, so the first movement
                // after Awake is silent.
                if(inited == true) {
                    AudioManager.PlaySE(SoundName, false); 
                }
                scrollbarValue = scrollbar.value; 
                previousSoundTime = now; 
                inited = true; 
            }
        }
    }
}
