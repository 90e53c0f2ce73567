/*
 * Radio-style group over a serialized list of GKUINavigationButton. Start drops null entries and
 * routes each button's click to OnSelected, which selects the clicked button when allowed and
 * reports its ID to a Lua callback. The other methods act on every button whose ID matches, so
 * buttons sharing an ID are all affected.
 */
using System.Collections.Generic;
using UnityEngine;
using SLua;

public class GKUINavigationGroup: MonoBehaviour
{
    [SerializeField]
    List<GKUINavigationButton> NavigationList;
    [SerializeField]
    bool AutoSelected = true;
    public LuaFunction Callabck;

    void Start() {
        // Iterates backward so RemoveAt does not shift entries that have not been visited yet.
        for ( int i = NavigationList.Count - 1; i >= 0; i-- ) {
            GKUINavigationButton button = NavigationList[i];
            if ( button == null ) {
                NavigationList.RemoveAt( i );
            } else {
                button.OnSelected = OnSelected;
            }
        }
    }

    /// <summary>
    /// Sets Selected on every button, true only where the ID matches, so an unknown id deselects
    /// all; buttons with CanSelected false ignore the change.
    /// </summary>
    public void Select( int id )
    {
        foreach ( GKUINavigationButton button in NavigationList ) {
            button.Selected = button.ID == id;
        }
    }

    /// <summary>
    /// Returns the ID of the first selected button in list order, or -1 when none is selected.
    /// </summary>
    public int GetSelectedId()
    {
        foreach (GKUINavigationButton button in NavigationList) {
            if (button.Selected) {
                return button.ID;
            }
        }
        return -1;
    }

    public void SetEnabled(int id, bool value)
    {
        foreach (GKUINavigationButton button in NavigationList) {
            if (button.ID == id) {
                button.SetEnabled (value);
            }
        }
    }

    public void SetVisible(int id, bool value)
    {
        foreach (GKUINavigationButton button in NavigationList) {
            if (button.ID == id) {
                button.gameObject.SetActive(value);
            }
        }
    }

    public void SetCanSelected(int id,bool value)
    {
        foreach(GKUINavigationButton button in NavigationList)
        {
            if(button.ID == id)
            {
                button.CanSelected = value;
            }
        }
    }

    private void OnSelected( GKUINavigationButton button ) {
        // Clicks on an already selected button are ignored entirely, including the Lua callback.
        // With AutoSelected off, the callback still fires but the selection does not change.
        if ( button.Selected == false ) { 
            if ( button.CanSelected && AutoSelected ) {
                Select( button.ID );
            }

            if ( Callabck != null ) {
                Callabck.call( button.ID );                
            }
        }
    }

    /// <summary>
    /// Releases the Lua callback reference when the group is destroyed.
    /// </summary>
    private void OnDestroy() {
        if ( Callabck != null ) {
            Callabck.Dispose();
            Callabck = null;
        }
    }
}
