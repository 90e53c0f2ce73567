using System.Collections.Generic;

/// <summary>
/// Objects to reuse: Alloc takes a free one (or makes one), Free gives it back after DoFree has cleaned it.
/// </summary>
public class ObjectPool<T> where T : new()
{
    Stack<T> _FreeObjects = new Stack<T>();

    public T Alloc()
    {
        return _FreeObjects.Count > 0 ? _FreeObjects.Pop() : new T();
    }

    public void Free(T obj)
    {
        DoFree(obj);
        _FreeObjects.Push(obj);
    }

    protected virtual void DoFree(T obj)
    {
    }
}
