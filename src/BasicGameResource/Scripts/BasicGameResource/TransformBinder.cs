/*
 * Makes this object follow another transform each frame by converting the target's world position
 * into this object's parent space, adding a 2D offset and copying local scale and rotation. Update
 * does nothing until Bind has run.
 */
using UnityEngine; 
using GameKit;

public class TransformBinder : MonoBehaviour
{
    Transform target;
    Vector2 positionDiff;

    public void Bind(GameObject targetGameObject)
    {
        this.Bind(targetGameObject, Vector2.zero); 
    }

    public void Bind(GameObject targetGameObject, Vector2 positionDiff)
    {
        this.target = targetGameObject.transform; 
        this.positionDiff = positionDiff; 
    }

    private void Update()
    {
        if(this.target == null){ return; }
        Vector3 targetPosInLocal = PositionUtil.ConvertPositionWorldToLocal(this.target.position, this.gameObject.transform.parent.gameObject); 
        // z is forced to 0, so only the xy position follows the target.
        this.gameObject.transform.localPosition = new Vector3(targetPosInLocal.x + positionDiff.x, targetPosInLocal.y + positionDiff.y, 0f); 
        this.gameObject.transform.localScale =  this.target.localScale; 
        this.gameObject.transform.localRotation = this.target.localRotation; 
    }

}
