/*
 * Turns press and release events into swipe callbacks by comparing the release position with the
 * position stored on press. Both methods add to the same onPress event and share
 * beforePressedPosition, so registering both on one object reports a single gesture to both.
 */
using UnityEngine; 
using System; 

public class SwipeEventListener : MonoBehaviour
{
    private Vector2 beforePressedPosition;

    public void AddHorizontalEvent(Action onSwipeLeft, Action onSwipeRight)
    {
        var listener = TouchEventListener.Get(this.gameObject); 
        listener.onPress += (GameObject _gameObject, Vector2 _position, bool pressed)=>
        {
            if(pressed == true){
                this.beforePressedPosition = _position; 
            }else{
                float diff = _position.x - this.beforePressedPosition.x; 
                // x must move more than 50 and y is not checked, so a drag of (60, 200) counts as
                // a right swipe.
                if(50.0f < Math.Abs(diff))
                {    
                    if(0.0f < diff){
                        // Unlike AddVerticalEvent, both callbacks here must be non-null.
                        onSwipeRight(); 
                    }else{
                        onSwipeLeft(); 
                    }
                }
            }
        }; 
    }

    public void AddVerticalEvent(Action onSwipeUp, Action onSwipeDown)
    {
        var listener = TouchEventListener.Get(this.gameObject); 
        listener.onPress += (GameObject _gameObject, Vector2 _position, bool pressed)=>
        {
            if(pressed == true){
                this.beforePressedPosition = _position; 
            }else{
                float diffY = _position.y - this.beforePressedPosition.y; 
                float diffX = _position.x - this.beforePressedPosition.x; 
                if(50.0f < Math.Abs(diffY)){
                    // Needs more than 50 on y and less than 50 on x, so (10, -80) is a down swipe
                    // and (60, -80) is ignored.
                    if(Math.Abs(diffX) < 50.0f){
                        if(0.0f > diffY){
                            if(onSwipeDown != null) onSwipeDown(); 
                        }else{
                            if(onSwipeUp != null) onSwipeUp(); 
                        }
                    } 
                }
            }
        }; 
    }
}
