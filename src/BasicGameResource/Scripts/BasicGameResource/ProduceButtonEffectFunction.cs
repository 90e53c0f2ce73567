/*
 * Pulses the object forever: it scales to 1.03 over 1.0, back to 1.0, and only then clears
 * executingFlag so the next Update starts another pulse.
 */
using UnityEngine; 

public class ProduceButtonEffectFunction : MonoBehaviour
{
    private bool executingFlag= false; 

    private void Update()
    {
        if(executingFlag) return;
        executingFlag= true;
        
        TweenSXY.Add(this.gameObject, 1.0f, 1.03f).Then(()=>{
            TweenSXY.Add(this.gameObject, 1.0f, 1.0f).Then(()=>{
                executingFlag= false;
            }); 
        }); 
    }
}
