/*
 * Lua-facing static helpers that create Live2DUIWidget controls inside a GameWindow and add or
 * remove Live2DAvatar instances on them. Windows and controls are addressed by integer handles.
 * The N-suffixed variants first turn a control name into a handle through
 * GameWindowWrap.GetControlByKey, then delegate to the handle-based overload. Every method returns
 * quietly, or returns 0, when the window, parent or widget lookup fails.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class Live2DUIWidgetWrap : UIWidgetWrap
{
    private Live2DUIWidgetWrap()
    {

    }

    /// <summary>
    /// Builds an empty GameObject under the parent, attaches a Live2DUIWidget and registers it with
    /// the window. The handle from AddObject is returned, or 0 if the window or the parent object
    /// cannot be found.
    /// </summary>
    public static int CreateAsChild(int wndHandle, int parentHandle, string ctrlName)
    {
        GameWindow wnd = GameWindow.GetGameWindow( wndHandle );
        
        if( null == wnd ) 
        {
            return 0; 
        }
        
        GameObject parentObject = GameWindow.GetObject( parentHandle );
        
        if( null != parentObject )
        {
            GameObject obj = new GameObject( ctrlName );
            obj.transform.parent = parentObject.transform;
            // A new GameObject starts on Unity's default layer, so the parent's layer is copied to
            // keep the widget rendered and culled like its siblings.
            obj.layer = parentObject.layer;
            obj.AddComponent<Live2DUIWidget>();
            
            return wnd.AddObject( obj );
        }
        else
        {
            return 0;
        }
    }

    public static void Clear( int wndHandle, int ctlHandle ) 
    {
        Live2DUIWidget w = GameWindow.GetWindowControl<Live2DUIWidget>( wndHandle, ctlHandle );
        
        if( null == w ) 
        {
            return; 
        }

        w.Clear();
    }    

    public static void AddAvatarN(int wndHandle, string ctrlName, Live2DAvatar avatar)
    {
        // A name that does not resolve still reaches AddAvatar, whose widget lookup then yields
        // null and ends the call.
        int ctlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        AddAvatar( wndHandle, ctlHandle, avatar );
    }


    public static void AddAvatar(int wndHandle, int ctlHandle, Live2DAvatar avatar)
    {
        // Avatars without a game object are ignored before the widget is looked up; the avatar
        // reference itself must not be null.
        if( null == avatar.AvatarGameObject )
        {
            return;
        }
        
        Live2DUIWidget ui = GameWindow.GetWindowControl<Live2DUIWidget>( wndHandle, ctlHandle );

        if( null == ui )
        {
            return;
        }
        
        ui.AddLive2DAvatar( avatar );
    }

    public static void RemoveAvatarN(int wndHandle, string ctrlName, Live2DAvatar avatar)
    {
        int ctlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        RemoveAvatar( wndHandle, ctlHandle, avatar );
    }
    
    
    /// <summary>
    /// Unlike AddAvatar, no AvatarGameObject check is made here, so removal is left entirely to the
    /// widget.
    /// </summary>
    public static void RemoveAvatar(int wndHandle, int ctlHandle, Live2DAvatar avatar)
    {        
        Live2DUIWidget ui = GameWindow.GetWindowControl<Live2DUIWidget>( wndHandle, ctlHandle );

        if( null == ui )
        {
            return;
        }
        
        ui.RemoveLive2DAvatar( avatar );
    }

}
