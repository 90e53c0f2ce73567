/*
 * Lets Lua read and set the gravity scale and velocity of a Rigidbody2D, and apply force to it.
 * The body is found through a window handle and a control handle. Each method looks the component
 * up again on every call. Getters fall back to 0 or Vector2.zero when nothing is found, and
 * setters do nothing.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class RigidBody2D : UIControlWrap
{
    public RigidBody2D()
    {

    }
    
    public static float GetGravityScale(int wndHandle, int ctrlHandle)
    {
        Rigidbody2D rb2d = GameWindow.GetWindowControl<Rigidbody2D>( wndHandle, ctrlHandle );
        if (null == rb2d)
        {
            // A missing body reads as 0, which Lua cannot tell apart from a real gravity scale of
            // zero.
            return 0;
        }
        return rb2d.gravityScale;
    }

    public static void SetGravityScale(int wndHandle, int ctrlHandle, float value)
    {
        Rigidbody2D rb2d = GameWindow.GetWindowControl<Rigidbody2D>( wndHandle, ctrlHandle );
        if (null == rb2d)
        {
            return;
        }
        rb2d.gravityScale = value;
    }

    public static Vector2 GetVelocity(int wndHandle, int ctrlHandle)
    {
        Rigidbody2D rb2d = GameWindow.GetWindowControl<Rigidbody2D>( wndHandle, ctrlHandle );
        if (null == rb2d)
        {
            // Likewise, a missing body looks the same as a body at rest.
            return Vector2.zero;
        }
        return rb2d.velocity;
    }

    public static void SetVelocity(int wndHandle, int ctrlHandle, Vector2 value)
    {
        Rigidbody2D rb2d = GameWindow.GetWindowControl<Rigidbody2D>( wndHandle, ctrlHandle );
        if (null == rb2d)
        {
            return;
        }
        rb2d.velocity = value;
    }

    public static void AddForce(int wndHandle, int ctrlHandle, Vector2 value)
    {
        Rigidbody2D rb2d = GameWindow.GetWindowControl<Rigidbody2D>( wndHandle, ctrlHandle );
        if (null == rb2d)
        {
            return;
        }
        // The single-argument AddForce uses Unity's default ForceMode2D.Force, so the push is
        // spread over the physics step and depends on the body's mass.
        rb2d.AddForce(value);
    }
}
