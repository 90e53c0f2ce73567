/*
 * Fills the required UILabel with Localization.Get for the serialized key, on Awake or when asked,
 * turning literal backslash-n pairs into line breaks.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class LocalizedLabel : MonoBehaviour {
	[SerializeField] private string key;

	public LocalizedLabel(){
	}

	public void SetText(string text)
	{
		this.gameObject.GetComponent<UILabel>().text = text.Replace("\\n", "\n");
	}

	void Awake()
	{
		UpdateLocalization();
	}

	void UpdateLocalization()
	{
		if(this.key != null)
		{
			string localizedString = Localization.Get(this.key);
			// A null lookup keeps the label's current text.
			if(localizedString != null)
			{
				this.SetText(localizedString);
			}
		}
	}

	public void SetLocalizedStringToLabel()
	{
		UpdateLocalization();
	}

}
