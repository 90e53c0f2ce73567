/*
 * Turns the NGUI event messages its object receives into calls of assignable delegates, each given
 * the object and, for all but onPressing, UICamera.lastTouchPosition; an unset delegate leaves the
 * event unhandled. The pressed flag kept by OnPress lets Update call onPressing once per frame
 * from press until release.
 */
using UnityEngine; 
using System; 

public class TouchEventListener : MonoBehaviour
{
    public Action<GameObject, Vector2> onClick;
    public Action<GameObject, Vector2> onDoubleClick;
    public Action<GameObject, Vector2, bool> onPress;
    public Action<GameObject> onPressing;
    public Action<GameObject, Vector2, bool> onHover;
    public Action<GameObject, Vector2, bool> onSelect;
    public Action<GameObject, Vector2, Vector2> onDrag;
    public Action<GameObject, Vector2> onDragHover;

    private bool pressed;

    public static TouchEventListener Get(GameObject go)
    {
        return ComponentUtil.GetComponent<TouchEventListener>(go);
    }

    void OnClick()
    {
        if(onClick != null) onClick(gameObject, UICamera.lastTouchPosition);
    }

    void OnDoubleClick()
    {
        if(onDoubleClick != null) onDoubleClick(gameObject, UICamera.lastTouchPosition);
    }

    void OnPress(bool isPressed)
    {
        this.pressed = isPressed;
        if(onPress != null) onPress(gameObject, UICamera.lastTouchPosition, isPressed);
    }

    void Update()
    {
        if(pressed && onPressing != null) onPressing(gameObject);
    }

    void OnHover(bool isOver)
    {
        if(onHover != null) onHover(gameObject, UICamera.lastTouchPosition, isOver);
    }

    void OnSelect(bool selected)
    {
        if(onSelect != null) onSelect(gameObject, UICamera.lastTouchPosition, selected);
    }

    /// <summary>
    /// delta is NGUI's drag movement since the previous OnDrag, passed beside the last touch
    /// position.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if(onDrag != null) onDrag(gameObject, UICamera.lastTouchPosition, delta);
    }

    /// <summary>
    /// NGUI passes the dragged object, but it is dropped; onDragHover receives only this object and
    /// the position.
    /// </summary>
    void OnDragOver(GameObject dragged)
    {
        if(onDragHover != null) onDragHover(gameObject, UICamera.lastTouchPosition);
    }
}
