/*
 * Exercises three GameKit helpers: the ArrayPool's size classes and its reuse of freed arrays, the
 * lazily created singleton and service components, and the typed readers over loosely typed
 * dictionaries. Each fact calls the helpers directly and checks the objects they return.
 */
using System.Collections;
using System.Collections.Generic;
using GameKit;
using UnityEngine;
using Xunit;

public class ToolsTests
{
    [Fact]
    public void ArrayPoolHandsBackAFreedArrayOfTheSameSizeClass()
    {
        ArrayPool.Init();
        Vector3[] first = null;
        // A request for 10 is rounded up to the 12-slot size class, as the next assertion shows.
        ArrayPool.ReAllocVector3List(ref first, 10);
        Assert.Equal(12, first.Length);
        // Freeing returns the 12-slot array to its pool, so a later request that also rounds to
        // 12, here 9, gets back that same instance.
        ArrayPool.FreeVector3List(first);

        Vector3[] again = null;
        ArrayPool.ReAllocVector3List(ref again, 9);
        Assert.Same(first, again);

        Vector3[] other = null;
        // A request for 5 falls in the 8-slot class, which is a different pool, so it cannot
        // receive the freed 12-slot array.
        ArrayPool.ReAllocVector3List(ref other, 5);
        Assert.NotSame(first, other);
        Assert.Equal(8, other.Length);

        // Across the small pools' largest size (260) and back, the array takes the new pool's size.
        ArrayPool.ReAllocVector3List(ref other, 300);
        Assert.Equal(384, other.Length);
        ArrayPool.ReAllocVector3List(ref other, 5);
        Assert.Equal(8, other.Length);
        // Color32 arrays grow from 4 into the 384 class just as Vector3 arrays do, but shrinking a
        // Vector2 array from 300 to 4 gives exactly 4 slots.
        Color32[] colors = null;
        Vector2[] uvs = null;
        ArrayPool.ReAllocColor32List(ref colors, 4);
        ArrayPool.ReAllocColor32List(ref colors, 300);
        ArrayPool.ReAllocVector2List(ref uvs, 300);
        ArrayPool.ReAllocVector2List(ref uvs, 4);
        Assert.Equal(new[] { 384, 4 }, new[] { colors.Length, uvs.Length });
    }

    /// <summary>
    /// Empty subclasses are enough, because the generic bases supply SharedInstance.
    /// </summary>
    public class Registry : SingletonGameObject<Registry>
    {
    }

    public class Mailer : Service<Mailer>
    {
    }

    [Fact]
    public void SingletonGameObjectMakesOneObject()
    {
        // The first access creates the object and names it after the type; later accesses return
        // that same instance.
        Registry first = Registry.SharedInstance;
        Assert.Equal("Registry", first.gameObject.name);
        Assert.Same(first, Registry.SharedInstance);
    }

    [Fact]
    public void ServiceLivesUnderTheServicesObject()
    {
        Mailer mailer = Mailer.SharedInstance;
        Assert.Same(Services.SharedInstance.transform, mailer.transform.parent);
    }

    [Fact]
    public void CollectionExtensionsReadTypedValuesWithDefaults()
    {
        // The values take the shapes of decoded JSON: integers as long, reals as double, arrays as
        // List<object>. The extensions convert them to the requested type and give default(T) for
        // a missing key.
        IDictionary data = new Dictionary<string, object>
        {
            { "level", 12L },
            { "speed", 1.5 },
            { "tags", new List<object> { 1L, 2L } },
            { "names", new Dictionary<string, object> { { "a", "x" } } },
        };
        Assert.Equal(12, data.Value<int>("level"));
        Assert.Equal(1.5f, data.Value<float>("speed"));
        Assert.Equal(0, data.Value<int>("missing"));
        Assert.Null(data.Value<string>("missing"));
        Assert.Equal(new List<int> { 1, 2 }, data.List<int>("tags"));
        Assert.Equal("x", data.Dictionary<string>("names")["a"]);
        // Index 1 names the second key added.
        Assert.Equal("speed", data.GetKeyByIndex(1));
    }
}
