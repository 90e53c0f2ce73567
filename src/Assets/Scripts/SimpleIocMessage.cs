/*
 * Component whose Dispatcher sends its configured event name and string parameters to Lua.
 */
using UnityEngine;

public class SimpleIocMessage : MonoBehaviour
{
    public string EventName;

    public string[] ParamList;

    public void Dispatcher()
    {
        SimpleIocManager.DispatcherEvent(EventName, ParamList);
    }
}
