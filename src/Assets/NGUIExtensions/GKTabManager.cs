/*
 * Drives a tab strip. Start checks that TabButtonList and TabContentList pair up one to one, then
 * wires button clicks, horizontal swipes on each content and the BtnNext/BtnPrev buttons to a
 * single Select routine. After startup, DefaultSelectedIndex holds the current tab, and Next and
 * Prev step from it while skipping hidden buttons. Select moves the chosen button under
 * TopContainer and the rest under ButtonContainer, shows only the matching content and toggles the
 * arrow buttons.
 */
using UnityEngine;
using System.Collections.Generic;


// 组件式制作 tab, 和 UINavigationGroup 组件类似, ButtonContainer 中的 Button 不能设置
// EventDelegate 因为需要使用 EventDelegate 控制 Button 的打开tab
// ContentContainer 中的 content 只能使用 SetActive控制显示, 不能通过添加或删除 Component 控制
// TopContainer 中的 Button, 只能通过 SetActive控制显示与否
public class GKTabManager : MonoBehaviour {
	/// <summary>
	/// Unselected tab buttons are reparented under ButtonContainer and the selected one under
	/// TopContainer; Select swaps them on every change.
	/// </summary>
	[SerializeField] private Transform ButtonContainer;
	[SerializeField] private Transform ContentContainer;
	[SerializeField] private Transform TopContainer;
	[SerializeField] private UIButton BtnNext;
	[SerializeField] private UIButton BtnPrev;


	/// <summary>
	/// These are parallel lists: the button at index i opens the content at index i, so both need
	/// the same count, which Start checks.
	/// </summary>
	[SerializeField] private List<GameObject> TabButtonList = new List<GameObject>();
	[SerializeField] private List<GameObject> TabContentList = new List<GameObject>();


	/// <summary>
	/// This is the index of the tab shown first. After Start it also tracks the current tab, and
	/// Select, Next and Prev keep it updated.
	/// </summary>
	public int DefaultSelectedIndex = 0;


	void Start() {
		// When the counts differ or the lists are empty, nothing is registered and no tab is
		// selected.
		if ( TabButtonList.Count != TabContentList.Count || TabButtonList.Count == 0 ) {
			Debug.LogError( "GKTabManager Length Inconformity btn:" + TabButtonList.Count + "  content:" + TabContentList.Count );
			return;
		}

		RegisterEvent();

		Select( TabButtonList[ DefaultSelectedIndex ] );
	}

	void RegisterEvent() {
		foreach ( GameObject btn in TabButtonList ) {
			// The handler passes the clicked GameObject on, so Select finds its index by identity
			// in TabButtonList.
			TouchEventListener.Get( btn ).onClick += delegate( GameObject go, Vector2 pos ) {
				Select( go );
			};
		}
		foreach ( GameObject content in TabContentList ) {
			// Each content must carry a SwipeEventListener. A left swipe moves to the next tab and
			// a right swipe to the previous one.
			var swipeEventListener = content.GetComponent< SwipeEventListener >();
			swipeEventListener.AddHorizontalEvent( delegate() {
				// 往左滑
				Next();
			}, delegate() {
				// 往右滑
				Prev();
			} );
		}

		EventDelegate.Add( BtnNext.onClick, Next );
		EventDelegate.Add( BtnPrev.onClick, Prev );
	}

	/// <summary>
	/// Searches forward from the tab after the current one, wrapping to 0 past the end, and takes
	/// the first button with activeSelf true; count limits the search to one lap. E.g. 4 tabs,
	/// current 3, button 0 hidden: index 4 wraps to 0, which is skipped, and 1 is chosen.
	/// </summary>
	void Next() {
		var count = TabButtonList.Count;
		var index = DefaultSelectedIndex + 1;

		for( ; count > 0; count-- ) {
			if ( index >= TabButtonList.Count ) {
				index = 0;
			}

			var btn = TabButtonList[ index ];
			if ( btn.activeSelf ) {
				DefaultSelectedIndex = index;
				break;
			}
			index++;
		}

		// count is still positive only if the loop broke on an active button, so when every button
		// is hidden nothing is selected.
		if ( count > 0 ) {
			Select( TabButtonList[ DefaultSelectedIndex ] );
		}
	}

	/// <summary>
	/// Mirrors Next but searches backward, wrapping from -1 to the last index. Select recomputes
	/// both arrows afterwards, overriding the arrow state set in the loop.
	/// </summary>
	void Prev() {
		var count = TabButtonList.Count;
		var index = DefaultSelectedIndex - 1;

		for( ; count > 0; count-- ) {
			if ( index < 0 ) {
				index = TabButtonList.Count - 1;
			}

			var btn = TabButtonList[ index ];
			if ( btn.activeSelf ) {
				DefaultSelectedIndex = index;

				if ( index == 0 ) {
					BtnPrev.gameObject.SetActive( false );
				} else {
					BtnNext.gameObject.SetActive( true );
				}

				break;
			}
			index--;
		}

		if ( count > 0 ) {
			Select( TabButtonList[ DefaultSelectedIndex ] );
		}
	}

	/// <summary>
	/// Buttons that are not in TabButtonList are ignored.
	/// </summary>
	void Select( GameObject btn ) {
		var selectedIndex = TabButtonList.IndexOf( btn );
		if ( selectedIndex == -1 ) {
			return;
		}

		DefaultSelectedIndex =  selectedIndex;

		// The Next arrow hides when the tab is last or the following button is hidden; failing
		// that, the Prev arrow hides when the tab is first or the preceding button is hidden;
		// otherwise both show. E.g. with 4 active tabs, index 2 shows both, 3 shows only Prev and
		// 0 only Next. The last-tab test runs first, so it wins when both apply.
		if ( selectedIndex >= TabButtonList.Count - 1 || !TabButtonList[ selectedIndex + 1 ].activeSelf ) {
			BtnPrev.gameObject.SetActive( true );
			BtnNext.gameObject.SetActive( false );
		} else if ( selectedIndex == 0 || !TabButtonList[ selectedIndex - 1 ].activeSelf ) {
			BtnPrev.gameObject.SetActive( false );
			BtnNext.gameObject.SetActive( true );
		} else {
			BtnPrev.gameObject.SetActive( true );
			BtnNext.gameObject.SetActive( true );
		}

		var count = TabButtonList.Count;
		for ( int i = 0; i < count; i ++ ) {
			var tabButton = TabButtonList[ i ];
			var tabContent = TabContentList[ i ];

			if ( i == selectedIndex ) {
				if ( tabButton.transform.parent != TopContainer ) {
					tabButton.transform.parent = TopContainer;
					tabButton.GetComponent< UIRect >().ParentHasChanged(); // 修复 UIStretch parent 改变不重置 rect 的bug
				}
				tabContent.SetActive( true );
			} else {
				if ( tabButton.transform.parent != ButtonContainer ) {
					tabButton.transform.parent = ButtonContainer;
					tabButton.GetComponent< UIRect >().ParentHasChanged(); // 修复 UIStretch parent 改变不重置 rect 的bug
				}
				tabContent.SetActive( false );
			}
		}
	}

	/// <summary>
	/// btnIndex is a position in TabButtonList and is not range-checked here.
	/// </summary>
	public void SelectByButtonId( int btnIndex ) {
		Select( TabButtonList[ btnIndex ] );
	}
}
