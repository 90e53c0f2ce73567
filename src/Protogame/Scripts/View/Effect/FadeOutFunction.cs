/*
 * Fades a UISprite from alpha 1 to 0 with iTween, then removes this component and passes the
 * GameObject to a completion callback. Both steps are queued as one task chain on
 * TaskChainService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameKit;
using UnityEngine;
using Debug = UnityEngine.Debug;

[RequireComponent(typeof(UISprite))]
public class FadeOutFunction : MonoBehaviour
{
    private UISprite sprite;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Begin(float interval, Action<GameObject> completion)
    {
        if (sprite == null) sprite = GetComponent<UISprite>();
        Dictionary<Action, float> queue = Service<TaskChainService>.SharedInstance.TaskQueue();
        queue.Add(() =>
        {
            // iTween calls updateAlpha by name with each value, so renaming that method breaks the
            // fade.
            iTween.ValueTo(sprite.gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", interval, "onupdate", "updateAlpha"));
        }, interval);
        queue.Add(() =>
        {
            // Skips the removal and the callback if this component has already been destroyed.
            if (this != null)
            {
                UnityEngine.GameObject.Destroy(this.GetComponent<FadeOutFunction>());
                completion(this.gameObject);
            }
        }, 0);
        Service<TaskChainService>.SharedInstance.DoTaskChain(queue);
    }
    private void updateAlpha(float value)
    {
        sprite.alpha = value;
    }
}
