using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TweensTests : IDisposable
{
    // The game's map from a Lua ease type to its curve (an internal class).
    static readonly Func<UTweenEaseType, Easings> GetErasings = (Func<UTweenEaseType, Easings>)Delegate.CreateDelegate(
        typeof(Func<UTweenEaseType, Easings>), typeof(UTweenEaseType).Assembly.GetType("UTweenEraseHelper").GetMethod("GetErasings"));

    readonly GameObject go = new GameObject("Tweened");

    public void Dispose()
    {
        Object.DestroyImmediate(go);
        PlayerLoop.Step();
    }

    static void Frames(float seconds)
    {
        for (float t = 0f; t < seconds - 0.001f; t += 0.05f)
        {
            PlayerLoop.Step(0.05f);
        }
    }

    [Fact]
    public void EachEaseTypeRunsFromZeroToOneAndItsFormsMeetInTheMiddle()
    {
        foreach (UTweenEaseType type in Enum.GetValues(typeof(UTweenEaseType)))
        {
            Easings e = GetErasings(type);
            Assert.Equal(0f, e.Ease(0f), 4);
            Assert.Equal(1f, e.Ease(1f), 4);
            string name = type.ToString();
            if (name.EndsWith("InOut") || name.EndsWith("OutIn") || name == "LinearNone")
            {
                Assert.Equal(0.5f, e.Ease(0.5f), 4);
            }
            else if (name.EndsWith("In"))
            {
                Easings outForm = GetErasings(type + 2);
                Assert.Equal(1f, e.Ease(0.5f) + outForm.Ease(0.5f), 4);
                Assert.True(e.Ease(0.5f) < 0.5f, name);
            }
        }
        Assert.Equal(0.25f, GetErasings(UTweenEaseType.QuadraticIn).Ease(0.5f), 4);
        Assert.Equal(0.875f, GetErasings(UTweenEaseType.CubicOut).Ease(0.5f), 4);
        Assert.Equal(0.03125f, GetErasings(UTweenEaseType.QuarticInOut).Ease(0.25f), 4);
    }

    [Fact]
    public void MapIconPulsesItsScaleForever()
    {
        go.AddComponent<MapIconEffectFunction>();
        PlayerLoop.Step(0f);
        Frames(0.25f);
        Assert.Equal(1.01f, go.transform.localScale.x, 3);
        Frames(0.25f);
        Assert.Equal(1.02f, go.transform.localScale.y, 3);
        Frames(0.5f);
        Assert.Equal(1f, go.transform.localScale.x, 3);
        Frames(0.3f);
        Assert.True(go.transform.localScale.x > 1.005f);
    }

    [Fact]
    public void ShakeOnceShakesByItsAmountThenPutsTheControlBackAndGoes()
    {
        go.transform.localPosition = new Vector3(10f, 20f, 0f);
        ShakeOnceFunction.amount = new Vector3(5f, 5f, 0f);
        ShakeOnceFunction.time = 0.5f;
        go.AddComponent<ShakeOnceFunction>();
        Frames(0.2f);
        Vector3 p = go.transform.localPosition;
        Assert.NotEqual(new Vector3(10f, 20f, 0f), p);
        Assert.InRange(p.x, 5f, 15f);
        Frames(0.5f);
        Assert.Equal(new Vector3(10f, 20f, 0f), go.transform.localPosition);
        Assert.Null(go.GetComponent<ShakeOnceFunction>());
        Assert.Null(go.GetComponent<iTween>());
    }
}
