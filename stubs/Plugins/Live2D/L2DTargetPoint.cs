// Live2D stand-in: the framework's drag point, which follows its target at a bounded speed (view units, -1 to 1).
using UnityEngine;

public class L2DTargetPoint
{
    // View units a second.
    const float Speed = 4f;

    float targetX;
    float targetY;
    float x;
    float y;

    public void Set(float x, float y)
    {
        targetX = x;
        targetY = y;
    }

    /// <summary>
    /// Moves at a constant speed; Live2D's point accelerates and eases instead.
    /// </summary>
    public void update()
    {
        float step = Speed * Time.deltaTime;
        x += Mathf.Clamp(targetX - x, -step, step);
        y += Mathf.Clamp(targetY - y, -step, step);
    }

    public float getX()
    {
        return x;
    }

    public float getY()
    {
        return y;
    }
}
