/*
 * Exposes a CaptionLabelFunction component, found on a UILabel's GameObject, to Lua. Each call is
 * forwarded to that component, and Lua callbacks are wrapped in C# delegates.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class LabelEffectOneByOne
{
    private CaptionLabelFunction _Effect;

	[DoNotToLua]
	public LabelEffectOneByOne(UILabel label)
	{
		_Effect = ComponentUtil.GetComponent<CaptionLabelFunction>(label.gameObject);
	}
	
	public void ClearText()
	{
		_Effect.ClearText();
	}
	
	/// <summary>
	/// Each Lua function is wrapped in a lambda, so a null onStart, onUpdate or onComplete only
	/// fails when the effect invokes it. onUpdate receives whatever result value the effect passes.
	/// </summary>
	public void Initialize(string text, LuaFunction onStart, LuaFunction onUpdate, LuaFunction onComplete, float interval)
	{
		_Effect.Initialize(text, 
            () =>
            {
                onStart.call();
            },
            ( result) =>
            {
                onUpdate.call(result);
            },
            () =>
            {
                onComplete.call();
            },
            interval);
	}

    public void ShowAll()
    {
        _Effect.showAll();
    }

    public bool IsCaptioning()
    {
        return _Effect.IsCaptioning();
    }
}
