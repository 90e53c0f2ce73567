/*
 * Pulses the object forever: it scales to 1.02 over 0.5, back to 1.0, and only then clears
 * executingFlag so the next Update starts another pulse.
 */
using UnityEngine; 

public class MapIconEffectFunction : MonoBehaviour
{
    private bool executingFlag= false; 

    private void Update()
    {
        if(executingFlag) return;
        executingFlag= true;
        
        TweenSXY.Add(this.gameObject, 0.5f, 1.02f).Then(()=>{
            TweenSXY.Add(this.gameObject, 0.5f, 1.0f).Then(()=>{
                executingFlag= false;
            }); 
        }); 
    }
}
