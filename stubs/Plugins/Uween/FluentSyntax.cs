// Uween stand-in: FluentSyntax, the chained form of a tween's completion.
public static class FluentSyntax
{
    public static T Then<T>(this T tween, Uween.Callback callback) where T : Tween
    {
        tween.OnComplete += callback;
        return tween;
    }
}
