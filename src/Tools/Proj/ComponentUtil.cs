/*
 * Get-or-add: a second call on the same object returns the component the first call added rather
 * than adding another.
 */
using UnityEngine;

public static class ComponentUtil
{
    /// <summary>
    /// 获取组件，没有则添加
    /// </summary>
    public static T GetComponent<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }
}
