// Live2D stand-in: the framework's matrix between two 2D spaces, a scale then a translation on each axis.
public class L2DMatrix44
{
    float scaleX = 1f;
    float scaleY = 1f;
    float translateX;
    float translateY;

    public void multTranslate(float x, float y)
    {
        translateX += x;
        translateY += y;
    }

    public void multScale(float x, float y)
    {
        scaleX *= x;
        scaleY *= y;
        translateX *= x;
        translateY *= y;
    }

    public float transformX(float x)
    {
        return scaleX * x + translateX;
    }

    public float transformY(float y)
    {
        return scaleY * y + translateY;
    }

    public float invertTransformX(float x)
    {
        return (x - translateX) / scaleX;
    }

    public float invertTransformY(float y)
    {
        return (y - translateY) / scaleY;
    }
}
