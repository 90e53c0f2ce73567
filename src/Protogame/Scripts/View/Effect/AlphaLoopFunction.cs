/*
 * Pulses a UIWidget's alpha along a sine wave each frame, with speed in radians per second.
 */
using UnityEngine;
using SLua;
using Debug = UnityEngine.Debug;
[RequireComponent(typeof(UIWidget))]
public class AlphaLoopFunction : MonoBehaviour
{
    public UIWidget widget;
    public float speed = 0.5f;
    public float basePhase = 0.5f;
    public float amplitude = 1.0f;

    private float curScaledTime;

    void Awake()
    {
        if (widget == null)
        {
            widget = GetComponent<UIWidget>();
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        if (widget != null)
        {
            curScaledTime = (curScaledTime + Time.deltaTime * speed) % (2 * Mathf.PI);
            // With the defaults, alpha runs from 0.5 (sin -1) up to 1.5 (sin 1), because basePhase
            // is added after scaling.
            widget.alpha = ((Mathf.Sin(curScaledTime) + 1) / 2 * amplitude) + basePhase;
        }
    }
}
