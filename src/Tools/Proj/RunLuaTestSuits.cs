using UnityEngine;

public class RunLuaTestSuits : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}

    // Update is called once per frame
    void Update()
    {
		// LuaServer初始化结束时才能执行测试代码
		if (AppMain.LuaServer != null)
		{
			// Runs the suite once, because the component removes itself right after.
			AppMain.LuaServer.luaState.doFile("Test/TestSuits");
			Destroy(this);     
		}
    }
}
