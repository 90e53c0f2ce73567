/*
 * Lets Lua read and change the gravity scale and velocity of a window control's Rigidbody2D, and
 * push it with a force. When the control has no Rigidbody2D, getters return 0 or Vector2.zero and
 * setters do nothing.
 */
using UnityEngine;

[CustomLuaClass]
public class UIRigidBody2DWrap : UIControlWrap
{
    public static float GetGravityScale(int wndHandle, int ctrlHandle)
    {
        Rigidbody2D uiRigidbody2D = GameWindow.GetWindowControl<Rigidbody2D>(wndHandle, ctrlHandle);
        if (null == uiRigidbody2D) return 0.0f;
        return uiRigidbody2D.gravityScale;
    }

    public static void SetGravityScale(int wndHandle, int ctrlHandle, float value)
    {
        Rigidbody2D uiRigidbody2D = GameWindow.GetWindowControl<Rigidbody2D>(wndHandle, ctrlHandle);
        if (null == uiRigidbody2D) return;
        uiRigidbody2D.gravityScale = value;
    }

    public static Vector2 GetVelocity(int wndHandle, int ctrlHandle)
    {
        Rigidbody2D uiRigidbody2D = GameWindow.GetWindowControl<Rigidbody2D>(wndHandle, ctrlHandle);
        if (null == uiRigidbody2D) return Vector2.zero;
        return uiRigidbody2D.velocity;
    }

    public static void SetVelocity(int wndHandle, int ctrlHandle, Vector2 value)
    {
        Rigidbody2D uiRigidbody2D = GameWindow.GetWindowControl<Rigidbody2D>(wndHandle, ctrlHandle);
        if (null == uiRigidbody2D) return;
        uiRigidbody2D.velocity = value;
    }

    public static void AddForce(int wndHandle, int ctrlHandle, Vector2 value)
    {
        Rigidbody2D uiRigidbody2D = GameWindow.GetWindowControl<Rigidbody2D>(wndHandle, ctrlHandle);
        if (null == uiRigidbody2D) return;
        // Rigidbody2D.AddForce without a mode argument uses ForceMode2D.Force, so the effect
        // depends on the body's mass, unlike SetVelocity, which replaces the velocity directly.
        uiRigidbody2D.AddForce(value);
    }
}
