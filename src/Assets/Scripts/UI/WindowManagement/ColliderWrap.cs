/*
 * Lets Lua move or resize the box or sphere collider on a window control. Each method looks the
 * control up by window and control handle, tries the 3D collider first and falls back to the
 * matching 2D collider (BoxCollider2D or CircleCollider2D). Controls with neither collider are
 * left unchanged.
 */
using System.Runtime.CompilerServices;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class ColliderWrap
{
    public static void SetBoxCenter(int wndHandle, int ctrlHandle, float x, float y)
    {
        // The 2D lookup runs only when no 3D BoxCollider is found, so a control holding both has
        // only the 3D one changed.
        BoxCollider comp = GameWindow.GetWindowControl<BoxCollider>(wndHandle, ctrlHandle);
        if (null != comp)
        {
            // z is fixed at 0 so the center stays in the UI plane; the 2D collider takes the same
            // x and y as its offset.
            comp.center = new Vector3(x, y, 0);
            return;
        }
        BoxCollider2D comp2d = GameWindow.GetWindowControl<BoxCollider2D>(wndHandle, ctrlHandle);
        if (null != comp2d)
        {
            comp2d.offset = new Vector2(x, y);
            return;
        }
    }
    public static void SetBoxSize(int wndHandle, int ctrlHandle, float x, float y)
    {
        BoxCollider comp = GameWindow.GetWindowControl<BoxCollider>(wndHandle, ctrlHandle);
        if (null != comp)
        {
            // Depth is fixed at 1 so the 3D box keeps some thickness, e.g. (200, 80) becomes a
            // 200×80×1 box.
            comp.size = new Vector3(x, y, 1);
            return;
        }
        BoxCollider2D comp2d = GameWindow.GetWindowControl<BoxCollider2D>(wndHandle, ctrlHandle);
        if (null != comp2d)
        {
            comp2d.size = new Vector2(x, y);
            return;
        }
    }
    public static void SetSphereCenter(int wndHandle, int ctrlHandle, float x, float y)
    {
        SphereCollider comp = GameWindow.GetWindowControl<SphereCollider>(wndHandle, ctrlHandle);
        if (null != comp)
        {
            comp.center = new Vector3(x, y, 0);
            return;
        }
        CircleCollider2D comp2d = GameWindow.GetWindowControl<CircleCollider2D>(wndHandle, ctrlHandle);
        if (null != comp2d)
        {
            comp2d.offset = new Vector2(x, y);
            return;
        }
    }
    public static void SetSphereRadius(int wndHandle, int ctrlHandle, float radius)
    {
        SphereCollider comp = GameWindow.GetWindowControl<SphereCollider>(wndHandle, ctrlHandle);
        if (null != comp)
        {
            // One radius value serves both shapes, since a sphere and a circle are both set by
            // radius alone.
            comp.radius = radius;
            return;
        }
        CircleCollider2D comp2d = GameWindow.GetWindowControl<CircleCollider2D>(wndHandle, ctrlHandle);
        if (null != comp2d)
        {
            comp2d.radius = radius;
            return;
        }
    }
}
