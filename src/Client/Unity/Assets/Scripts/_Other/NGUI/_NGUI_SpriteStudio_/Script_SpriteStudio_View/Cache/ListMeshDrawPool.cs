/*
 * Provides one shared ListMeshDraw pool, created on first access; each list is cleared when it is
 * freed, so a reused list starts empty.
 */
using Library_SpriteStudio.DrawManager;

public class ListMeshDrawPool : ObjectPool<ListMeshDraw> 
{
    static ListMeshDrawPool _Instance = null;
    public static ListMeshDrawPool Instance
    {
        get
        {
            if(_Instance == null)
            {
                _Instance = new ListMeshDrawPool();
            }
            return _Instance;
        }
    }

    protected override void DoFree(ListMeshDraw obj)
    {
        obj.Clear();
    }
}
