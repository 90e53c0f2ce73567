/*
 * Moves a cloud in an endless drift, a fixed step down and to one side per tween, and once it
 * passes a limit it pauses and snaps back to a start point. executingFlag keeps Update from
 * starting a step while one is running. The serialized movingRule picks the step size, the limit
 * and the reset point.
 */
using UnityEngine; 

public class CloudAnimationFunction : MonoBehaviour
{
    private enum MovingRule{
        Big=1,
        Small,
    };

    /// <summary>
    /// Set before a tween starts and cleared only inside its Then callbacks, so Update issues one
    /// step at a time.
    /// </summary>
    private bool executingFlag= false;
    [SerializeField]
    private MovingRule movingRule=MovingRule.Big;

    private Vector2 defaultPosition1= new Vector2(-640, 0); 
    private Vector2 defaultPosition2= new Vector2(250, 400); 

    private void Update()
    {
        if(executingFlag) return;
        executingFlag= true;
            
        float currentPosX= this.transform.localPosition.x;
        float currentPosY= this.transform.localPosition.y;
        switch(this.movingRule){
        case MovingRule.Big:
            // Big moves by (+570, -270) per step. From (-640, 0) the cloud reaches y -270 and then
            // -540, so the second step passes -500 and the cloud pauses and resets.
            TweenXY.Add(this.gameObject, 60, new Vector2(currentPosX+ 570, currentPosY-270)).Then(()=> {
                if(this.transform.localPosition.y < -500){
                    TweenNull.Add(this.gameObject, 60).Then(()=> {  
                        this.transform.localPosition= defaultPosition1; 
                        executingFlag= false; 
                    }); 
                }else{
                    executingFlag= false; 
                }
            }); 
            break;
        case MovingRule.Small:
            TweenXY.Add(this.gameObject, 60, new Vector2(currentPosX+ 130, currentPosY-104)).Then(()=> {
                // Small resets once x passes 650. From (250, 400), steps of +130 give x of 380,
                // 510, 640 and 770, so the fourth step triggers the reset.
                if(650 < this.transform.localPosition.x){
                    TweenNull.Add(this.gameObject, 90).Then(()=> {  
                        this.transform.localPosition= defaultPosition2; 
                        executingFlag= false; 
                    }); 
                }else{
                    executingFlag= false; 
                }
            }); 
            break;
        default:
            break;
        } 
    }

}
