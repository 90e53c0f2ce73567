/*
 * On/off toggle showing one of two backgrounds and passing each new value to the callback from
 * Initialize.
 */
using UnityEngine;
using System;

public class GKUISwitch : MonoBehaviour
{
	[SerializeField]
	private UISprite onBackground;

	[SerializeField]
	private UISprite offBackground;

	private Action<bool> onValueChanged;

	
	private bool currentValue = true;

	public bool CurrentValue 
	{
		get 
		{
			return currentValue;
		}
		set 
		{
			// Any set, even to the same value, refreshes the sprites and fires the callback; the
			// sprites are not synced to the initial true until then.
			currentValue = value;
			UpdateView();

			if (onValueChanged != null) 
			{
				onValueChanged(value);
			}
		}
	}

	public void Initialize(Action<bool> onValueChanged)
	{
		this.onValueChanged = onValueChanged;
	}

	private void UpdateView()
	{
		onBackground.gameObject.SetActive(currentValue);
		offBackground.gameObject.SetActive(!currentValue);
	}

	public void OnClick()
	{
		CurrentValue = !currentValue;
	}
}
