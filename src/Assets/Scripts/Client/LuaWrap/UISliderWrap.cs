/*
 * Reuses every UIProgressBarWrap method but hides CreateAsChild so new child controls get a
 * UISlider component.
 */
using UnityEngine;

[CustomLuaClass]
public class UISliderWrap : UIProgressBarWrap
{
    public static int CreateAsChild(int wndHandle, int parentHandle, string ctrlName)
    {
        return CreateAsChild<UISlider>(wndHandle, parentHandle, ctrlName);
    }

}
