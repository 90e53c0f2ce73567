/*
 * One page indicator dot that shows either its focused or its unfocused sprite; the focused
 * sprite's size sets the spacing PageGuide uses.
 */
using UnityEngine;
using GameKit;

public class PageGuidePoint : MonoBehaviour
{
	[SerializeField]
	private UISprite focusPageSprite;

	[SerializeField]
	private UISprite unFocusPageSprite;

	public Vector2 Size
	{
		get
		{
			return focusPageSprite.localSize;
		}
	}
	
	public void SetFocus(bool isFocus)
	{
		if (isFocus) 
		{
			focusPageSprite.gameObject.SetActive(true);
			unFocusPageSprite.gameObject.SetActive(false);
		} 
		else
		{
			focusPageSprite.gameObject.SetActive(false);
			unFocusPageSprite.gameObject.SetActive(true);
		}
	}
}
