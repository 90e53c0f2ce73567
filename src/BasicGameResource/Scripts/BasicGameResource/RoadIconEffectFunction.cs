/*
 * Repeatedly pops the target to 1.05 scale with ease-out and back with ease-in, with alpha dipping
 * to 0.99 and returning alongside. Only the scale chain clears executingFlag.
 */
using UnityEngine; 
using GameKit;

public class RoadIconEffectFunction : MonoBehaviour
{
    public GameObject target;
    private bool executingFlag =false;

    private void Start()
    {
      // A null target falls back to this object.
      target = target ?? this.gameObject;
    }

    private void Update()
    {
        if(executingFlag) return;
        executingFlag = true;
        
        Quadratic.EaseOutQuad(TweenSXY.Add(target, 0.3f, 1.05f)).Then(()=>
        { 
            Quadratic.EaseInQuad(TweenSXY.Add(target, 0.3f, 1.0f)).Then(()=>
            {
                executingFlag = false;
            }); 
        }); 
        Quadratic.EaseOutQuad(TweenA.Add(target, 0.3f, 0.99f)).Then(()=>{ 
            Quadratic.EaseInQuad(TweenA.Add(target, 0.3f, 1.0f));
        }); 
    }
}
