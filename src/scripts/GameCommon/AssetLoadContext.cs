/// <summary>
/// Carries a command number and one untyped parameter through an asset-load coroutine to its
/// completion callback.
/// </summary>
public class AssetLoadContext {
    public int cmd;
    public object param1;

    public AssetLoadContext(int _cmd = 0, object _param1 = null) {
        cmd = _cmd;
        param1 = _param1;
    }
}
