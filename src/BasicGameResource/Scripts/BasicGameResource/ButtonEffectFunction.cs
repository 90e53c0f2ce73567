/*
 * Saves the scale at a press, multiplies it by pressedScale, and on release puts the saved scale
 * back.
 */
using UnityEngine;

// 按下时缩小，松开时恢复
public class ButtonEffectFunction : MonoBehaviour
{
    [SerializeField]
    private float pressedScale = 0.95f;
    private Vector3 normalScale = Vector3.one;
    private bool pressed = false;

    private void OnPress(bool isPressed)
    {
        // A repeated press event keeps the first saved scale rather than saving the shrunk one.
        if (isPressed && !pressed)
        {
            normalScale = transform.localScale;
        }
        pressed = isPressed;
        transform.localScale = isPressed ? normalScale * pressedScale : normalScale;
    }
}
