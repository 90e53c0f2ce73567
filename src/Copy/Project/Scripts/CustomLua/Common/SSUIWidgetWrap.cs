/*
 * Lua-facing static API over SSUIWidget, a control that hosts a SpriteStudio animation whose root
 * is a Script_SpriteStudio_PartsRoot. Controls are addressed by window and control handles, and
 * the N-suffixed variants first resolve a control name. The loading methods remove the current
 * parts root from the window before the widget replaces it, while GetSS and GetNameObjectMap
 * register parts-root objects as window handles. Playback, pause, tag callbacks and material or
 * shader replacement all act on the widget's current PartsRoot. Materials cloned here get a name
 * suffix so later replacements edit them in place, and they are handed to the widget through
 * AddSelfCreatedMaterial.
 */
using UnityEngine;
using SLua;
using System.Collections.Generic;

[CustomLuaClass]
public class SSUIWidgetWrap : UIWidgetWrap
{
    private SSUIWidgetWrap()
    {

    }

    /// <summary>
    /// Marks materials cloned by ReplaceTextures and ReplaceAllShaders. A name ending in this
    /// suffix means the material already belongs to the widget, so it is edited directly instead of
    /// being cloned again.
    /// </summary>
    private static string SelfCreatedMaterialPostName = "---tmp-ss-replaced-";

    public static void SetDepressMeshCache(int wndHandle, int ctrlHandle)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>(wndHandle, ctrlHandle);

        if (ui != null)
        {
            ui.SetDepressMeshCache();
        }
    }

    public static void SetDrawManagerView(int wndHandle, int ctrlHandle, int drawViewHandle)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>(wndHandle, ctrlHandle);
        Script_SpriteStudio_DrawManagerView drawView = GameWindow.GetWindowControl<Script_SpriteStudio_DrawManagerView>(wndHandle, drawViewHandle);

        if (ui != null && drawView != null )
        {
            ui.SetDrawManagerView( drawView );
        }
    }

    /// <summary>
    /// baseWdget is assigned even when its lookup returns null, which clears any earlier base
    /// widget while still setting the offset.
    /// </summary>
    public static void SetRenderIdOffset(int wndHandle, int ctrlHandle, int baseCtrlHandle, int renderIdOffset)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>(wndHandle, ctrlHandle);
        UIWidget baseWdget = GameWindow.GetWindowControl<UIWidget>(wndHandle, baseCtrlHandle);

        if (ui != null)
        {
            ui.RenderOffsetBaseUI = baseWdget;
            ui.sRenderIdOffset = renderIdOffset;
        }
    }

    /// <summary>
    /// Registers the widget's parts root as a window object and returns its handle. It returns -1
    /// when the window, control, SSUIWidget or parts root is missing. Mesh caching on the draw
    /// manager view is switched on before the handle is handed out.
    /// </summary>
    public static int GetSS(int wndHandle, int ctrlHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (null == wnd)
        {
            return -1;
        }

        GameObject ctrl = GameWindow.GetObject(ctrlHandle);

        if (ctrl == null)
        {
            return -1;
        }

        var ssUI = ctrl.GetComponent<SSUIWidget>();

        if (ssUI == null)
        {
            return -1;
        }
        Script_SpriteStudio_PartsRoot partRoot = ssUI.PartsRoot;
        if (partRoot == null)
        {
            return -1;
        }

        if (ssUI.DrawManagerView != null)
        {
            ssUI.DrawManagerView.DepressMeshCache = true;
        }
        return wnd.AddObject(partRoot.gameObject);
    }

    public static int CreateAsChild(int wndHandle, int parentHandle, string ctrlName)
    {
        // Delegates to the generic CreateAsChild with SSUIWidget as the component to attach.
        return CreateAsChild<SSUIWidget>( wndHandle, parentHandle, ctrlName );
    }

	public static void Clear(int wndHandle, int ctrlHandle)
	{
		GameWindow wnd = GameWindow.GetGameWindow( wndHandle );
		if( null == wnd )
			return;
		
		GameObject ctrl = GameWindow.GetObject(ctrlHandle);
		if( null == ctrl )
			return ;
		
		SSUIWidget ssUI = ctrl.GetComponent<SSUIWidget>();
		if (null == ssUI)
			return;

		// The root is removed from the window while ssUI.PartsRoot still refers to it, before the
		// widget clears itself.
		Script_SpriteStudio_PartsRoot partRoot = ssUI.PartsRoot;
		if( partRoot != null )
		{
			wnd.RemoveObject(partRoot.gameObject);
		}
		
		ssUI.Clear();
	}

	public static void CheckLoadSS(int wndHandle, int ctrlHandle)
	{
		SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
		if( null == ui ) 
		{ 
			return; 
		}
		ui.CheckLoadSS();
	}

    /// <summary>
    /// Replaces the parts root's FunctionUserData, so it overrides a handler set by SetCallBack,
    /// and SetCallBack likewise overrides this one.
    /// </summary>
    public static void RegisterTagCallback(int wndHandle, int ctrlHandler, LuaFunction callback)
    {
        GameObject ctrl = GameWindow.GetWindowControl(wndHandle, ctrlHandler);
        if (ctrl == null)
        {
            return;
        }

        // GetComponentInChildren also checks the control's own GameObject, so the root may sit on
        // the control or anywhere below it.
        var partRoot = ctrl.GetComponentInChildren<Script_SpriteStudio_PartsRoot>();

        if (partRoot != null)
        {
            partRoot.FunctionUserData =
            (GameObject _baseObject, string _partsName, Library_SpriteStudio.AnimationData _animationDataParts, int _animationNo, int _frameNoDecode, int _frameNoKeyData, Library_SpriteStudio.KeyFrame.ValueUser.Data _data, bool _fragWayBack) =>
            {
                var tagSplitChar = new char[] { '\r', '\n' };
                // Splitting on CR and LF separately turns "a\r\nb" into "a", "" and "b", so the
                // callback also receives empty strings.
                var tags = _data.Text.Split(tagSplitChar);

                foreach (var tag in tags)
                {
                    if (callback != null)
                    {
                        callback.call(tag);
                    }
                }
            };
        }
    }

    public static void AsyncLoadAndSetSSN(int wndHandle, string ctrlName, string ssResName, string prefabName, LuaFunction readyCallback)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        AsyncLoadAndSetSS(wndHandle, ctrlHandle, ssResName, prefabName, readyCallback);
    }

    /// <summary>
    /// The previous root is removed from the window first. Whether and when readyCallback fires is
    /// decided by SSUIWidget.AsyncLoadAndSetSS.
    /// </summary>
    public static void AsyncLoadAndSetSS(int wndHandle, int ctrlHandle, string ssResName, string prefabName, LuaFunction readyCallback)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null == ui ) 
        {
            return; 
        }

        Script_SpriteStudio_PartsRoot partRoot = ui.PartsRoot;

        if (partRoot != null)
        {
            GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
            wnd.RemoveObject(partRoot.gameObject);
        }
        
        ui.AsyncLoadAndSetSS(ssResName, prefabName, readyCallback);
    }

    public static void SetSSN(int wndHandle, string ctrlName, AssetReference resRef, string prefabName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetSS(wndHandle, ctrlHandle, resRef, prefabName);
    }

    /// <summary>
    /// Returns true only if the widget has a parts root after loading, and false when the widget is
    /// missing.
    /// </summary>
    public static bool SetSS(int wndHandle, int ctrlHandle, AssetReference resRef, string prefabName)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null == ui ) 
        {
            return false; 
        }

        Script_SpriteStudio_PartsRoot partRoot = ui.PartsRoot;

        if (partRoot != null)
        {
            GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
            wnd.RemoveObject(partRoot.gameObject);
        }

        // Success is judged by whether a parts root exists after loading, not by this call's
        // return value.
        ui.SetSS(resRef, prefabName);

        return ui.PartsRoot != null;
    }

    /// <summary>
    /// Loads the asset and plays animName once. If the widget is missing or the load fails, the
    /// callback is called right away with true and false is returned, so Lua code waiting on the
    /// callback still continues.
    /// </summary>
    public static bool SetSSAndPlayOnce(int wndHandle, int ctrlHandle, AssetReference resRef, string prefabName, string animName, LuaFunction callback)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null != ui ) 
        {
            Script_SpriteStudio_PartsRoot partRoot = ui.PartsRoot;

            if (partRoot != null)
            {
                GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
                wnd.RemoveObject(partRoot.gameObject);
            }

            if (ui.SetSS(resRef, prefabName))
            {
                // On success the callback belongs to PlayOnce and is not called here. Empty labels
                // are passed in the same way as PlayOnce.
                ui.PlayOnce(animName, callback, string.Empty, string.Empty);
                return ui.PartsRoot != null;
            }
        }

        if (callback != null)
        {
            callback.call(true);
        }

        return false;
    }
    
    public static void PlayOnceN(int wndHandle, string ctrlName, string animName, LuaFunction callback)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        PlayOnce(wndHandle, ctrlHandle, animName, callback);
    }

    public static void PlayOnce(int wndHandle, int ctrlHandle, string animName, LuaFunction callback)
    {
        // Empty start and end labels are passed through; how the widget treats them is decided by
        // SSUIWidget.PlayOnce.
        PlayOnceByLabel(wndHandle, ctrlHandle, animName, callback, string.Empty, string.Empty);
    }

    public static void PlayOnceByLabel(int wndHandle, int ctrlHandle, string animName, LuaFunction callback, string labelStart, string labelEnd)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null == ui ) 
        {
            return; 
        }
        
        ui.PlayOnce(animName, callback, labelStart, labelEnd);
    }

    public static void PlayListOnce(int wndHandle, int ctrlHandle, LuaTable nameList, LuaFunction luaFunc)
    {
        PlayListOnceByLabel(wndHandle, ctrlHandle, nameList, luaFunc, null );
    }

    /// <summary>
    /// Lua table values are turned into strings with ToString, in the order the table enumerates
    /// them, so a number 3 becomes "3". A null labelList sends null labels. Otherwise the label
    /// array is built the same way, with no check that its length matches the name array.
    /// </summary>
    public static void PlayListOnceByLabel(int wndHandle, int ctrlHandle, LuaTable nameList, LuaFunction luaFunc, LuaTable labelList)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null == ui ) 
        {
            return; 
        }
        
        List<string> nameArray = new List<string>();
        
        foreach( LuaTable.TablePair pair in nameList )
        {
            nameArray.Add( pair.value.ToString() );
        }
        
        if( labelList == null )
        {
            // The 0 passed here is the same in every PlayListOnce and PlayListLoop call in this
            // class.
            ui.PlayListOnce( nameArray.ToArray(), luaFunc, 0, null );
        }
        else
        {
            List<string> labelArray = new List<string>();
            foreach( LuaTable.TablePair pair in labelList )
            {
                labelArray.Add( pair.value.ToString() );
            }
            
            ui.PlayListOnce( nameArray.ToArray(), luaFunc, 0, labelArray.ToArray() );
        }
    }

    public static void PlayListLoop(int wndHandle, int ctrlHandle, LuaTable nameList)
    {
        PlayListLoopByLabel(wndHandle, ctrlHandle, nameList, null );
    }

    /// <summary>
    /// Same table-to-array conversion as PlayListOnceByLabel, but with no completion callback.
    /// </summary>
    public static void PlayListLoopByLabel(int wndHandle, int ctrlHandle, LuaTable nameList, LuaTable labelList)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null == ui ) 
        {
            return; 
        }
        
        List<string> nameArray = new List<string>();
        
        foreach( LuaTable.TablePair pair in nameList )
        {
            nameArray.Add( pair.value.ToString() );
        }
        
        if( labelList == null )
        {
            ui.PlayListLoop( nameArray.ToArray(), 0, null );
        }
        else
        {
            List<string> labelArray = new List<string>();
            foreach( LuaTable.TablePair pair in labelList )
            {
                labelArray.Add( pair.value.ToString() );
            }
            
            ui.PlayListLoop( nameArray.ToArray(), 0, labelArray.ToArray() );
        }
    }

    /// <summary>
    /// Same load sequence as SetSSAndPlayOnce. There is no callback, so a missing widget or a
    /// failed load simply returns false.
    /// </summary>
    public static bool SetSSAndPlayLoop(int wndHandle, int ctrlHandle, AssetReference resRef, string prefabName, string animName)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null == ui ) 
        {
            return false; 
        }

        Script_SpriteStudio_PartsRoot partRoot = ui.PartsRoot;

        if (partRoot != null)
        {
            GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
            wnd.RemoveObject(partRoot.gameObject);
        }

        if (ui.SetSS(resRef, prefabName))
        {
            ui.PlayLoop(animName, string.Empty, string.Empty);
            return ui.PartsRoot != null;
        }
        return false;
    }
    
    public static void PlayLoopN(int wndHandle, string ctrlName, string animName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        PlayLoop(wndHandle, ctrlHandle, animName);
    }
    
    public static void PlayLoop(int wndHandle, int ctrlHandle, string animName)
    {
        PlayLoopByLabel(wndHandle, ctrlHandle, animName, string.Empty, string.Empty);
    }

    public static void PlayLoopByLabel(int wndHandle, int ctrlHandle, string animName, string labelStart, string labelEnd)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null == ui ) 
        {
            return; 
        }
        
        ui.PlayLoop(animName, labelStart, labelEnd);
    }

    /// <summary>
    /// Registers a dispatcher on the loaded parts root that maps user-data tags to Lua functions.
    /// This only works after a load, because widget.PartsRoot is read once at this moment.
    /// </summary>
    public static void SetCallBack(int wndHandle, int ctrlHandle, LuaTable callbackMap)
    {
        SSUIWidget widget = GameWindow.GetWindowControl<SSUIWidget>(wndHandle, ctrlHandle);
        if (null != widget)
        {
            Script_SpriteStudio_PartsRoot root = widget.PartsRoot;

            if (root != null)
            {
                // Each line of the user-data text is used as a key into callbackMap. For example,
                // "open\nclose" calls callbackMap["open"] and then callbackMap["close"], each with
                // no arguments. Keys without a function, including empty lines, are skipped.
                root.FunctionUserData = (GameObject _baseObject, string _partsName, Library_SpriteStudio.AnimationData _animationDataParts, int _animationNo, int _frameNoDecode, int _frameNoKeyData, Library_SpriteStudio.KeyFrame.ValueUser.Data _data, bool _fragWayBack) =>
                {
                    var tagSplitChar = new char[] { '\r', '\n' };
                    var tags = _data.Text.Split(tagSplitChar);

                    foreach (var tag in tags)
                    {
                        if (tag != null)
                        {
                            LuaFunction callback = callbackMap[tag] as LuaFunction;
                            if (callback != null)
                            {
                                callback.call();
                            }
                        }
                    }
                };
            }
        }
    }

    public static void Pause(int wndHandle, int ctrlHandle)
    {
        SSUIWidget widget = GameWindow.GetWindowControl<SSUIWidget>(wndHandle, ctrlHandle);
        if (widget == null)
        {
            return;
        }

        Script_SpriteStudio_PartsRoot root = widget.PartsRoot;
        // The pause state is checked first, so Pause on a paused animation and Restart on a
        // running one do nothing.
        if (root != null && !root.AnimationCheckPause())
        {
            root.AnimationPause(true);
        }
    }

    public static void Restart(int wndHandle, int ctrlHandle)
    {
        SSUIWidget widget = GameWindow.GetWindowControl<SSUIWidget>(wndHandle, ctrlHandle);
        if (widget == null)
        {
            return;
        }

        Script_SpriteStudio_PartsRoot root = widget.PartsRoot;
        if (root != null && root.AnimationCheckPause())
        {
            root.AnimationPause(false);
        }
    }

    /// <summary>
    /// Swaps textures on the parts root's materials according to textureMap. Each value in
    /// textureMap is a table with name, assetRef and texName. A material is matched when its name,
    /// lowercased and with its last underscore segment removed, equals the lowercased part name.
    /// Matching materials are cloned on first replacement and edited in place after that.
    /// </summary>
    public static void ReplaceTextures(int wndHandle, int ctrlHandle, LuaTable textureMap)
    {
        GameWindow gameWnd = GameWindow.GetGameWindow(wndHandle);
        if (null == gameWnd)
            return;

        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (null == ctrl)
            return;

        SSUIWidget ssUI = ctrl.GetComponent<SSUIWidget>();
        if (null == ssUI)
            return;

        Script_SpriteStudio_PartsRoot partRoot = ssUI.PartsRoot;
        if( partRoot != null )
        {
            //清除控件缓存的网格信息
            ssUI.ClearSSMeshCache();

            //因为我们控制了干扰项，导致通用控件的这种方式无效，需要手动干扰
            ssUI.SetDepressMeshCache();
            
            // With no materials there is nothing to replace, so the call only logs and returns
            // after the caches are already reset.
            int materialCount = partRoot.TableMaterial.Length;
            if (materialCount == 0)
            {
                Debug.Log( gameWnd.Panel.name + "control" + ctrl.name + " has no materials to be replaced. go: " + partRoot.name );
                return;
            }

            //获取包含了材质对应shader的材质池
            SSMaterialPool materialPoolMap = null;
            Script_SpriteStudio_DrawManagerView drawManagerView = ssUI.DrawManagerView;
            if (drawManagerView != null && drawManagerView.ArrayListMeshDraw != null)
            {
                materialPoolMap = drawManagerView.ArrayListMeshDraw.MaterialPool;
            }

            Material[] newMaterials = new Material[materialCount];

            Material[] rawMaterials = partRoot.TableMaterial;
            // The new array is put on the root before it is filled. If any entry is null, the
            // original array is restored and the call stops, so no partial replacement is left
            // behind.
            partRoot.TableMaterial = newMaterials;

            string[] rawMaterialNames = new string[materialCount];
            for (int i = 0; i < materialCount; i++)
            {
                if (rawMaterials[i] == null)
                {
                    Debug.LogWarning( "Find null material in " + partRoot.name);
                    partRoot.TableMaterial = rawMaterials;
                    return;
                }

                // Names are lowercased and stored once, so every textureMap entry compares against
                // the material names as they were before this call.
                rawMaterialNames[i] = rawMaterials[i].name.ToLower();

                newMaterials[i] = rawMaterials[i];
            }

            //开始执行替换
            foreach( LuaTable.TablePair pair in textureMap )
            {
                // Entries missing assetRef or name are skipped by the check below.
                LuaTable partInfo       = pair.value as LuaTable;
                
                string  partName        = partInfo["name"] as string;
                
                AssetReference     textureRef    = partInfo["assetRef"] as AssetReference;
                string  texName         = partInfo["texName"] as string;
                
                
                if( textureRef != null && !string.IsNullOrEmpty(partName) )
                {
                    partName = partName.ToLower();

                    for (int i = 0; i < materialCount; i++)
                    {
                        // Derives the part name from the material name. "body_arm_01" gives
                        // "body_arm", "body_01" gives "body", and "body" stays "body". A name that
                        // is "body_01" plus the suffix still gives "body", because the suffix
                        // contains no underscore.
                        string[] mateNameStrs = rawMaterialNames[i].Split(new char[] { '_' });
                        string mateName = string.Empty;
                            
                        if (mateNameStrs.Length > 2)
                        {
                            for (int j = 0; j < mateNameStrs.Length - 1; j++)
                            {
                                if (j > 0)
                                {
                                    mateName += "_";
                                }

                                mateName += mateNameStrs[j];
                            }
                        }
                        else
                        {
                            mateName = mateNameStrs[0];
                        }
                            
                        // Several materials can match one part, and each of them gets the texture.
                        if (mateName.Equals(partName))
                        {
                            // The texture is loaded again from the asset bundle for every matching
                            // material.
                            Texture newTex =  textureRef.LoadFromAssetBundle(texName, AssetResourceType.Texture) as Texture;
                                
                            // A material already cloned by this class is edited directly, and the
                            // material pool is told about the new texture. Other materials are
                            // cloned, given the suffix and registered with the widget, so the
                            // shared source material is left unchanged.
                            if (newMaterials[i].name.EndsWith(SelfCreatedMaterialPostName) )
                            {
                                newMaterials[i].mainTexture = newTex;

                                if (materialPoolMap != null)
                                {
                                    materialPoolMap.ReplaceTextureForMaterial(newMaterials[i], newTex);
                                }
	                        }
	                        else
	                        {
	                            Material mate = new Material(newMaterials[i]);
	                            mate.name += SelfCreatedMaterialPostName;

	                            ssUI.AddSelfCreatedMaterial(mate);

	                            mate.mainTexture = newTex;

	                            newMaterials[i] = mate;
	                        }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets one shader on every material of the parts root, cloning materials not yet owned by the
    /// widget in the same way as ReplaceTextures.
    /// </summary>
    public static void ReplaceAllShaders(int wndHandle, int ctrlHandle, string shaderPath)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null == ui ) 
        {
            return; 
        }

        Script_SpriteStudio_PartsRoot partRoot = ui.PartsRoot;
        if( partRoot != null &&  partRoot.TableMaterial != null)
        {
            // The mesh caches are reset even when the shader then turns out not to exist.
            ui.ClearSSMeshCache();  // 清除控件缓存的网格信息
            ui.SetDepressMeshCache();

            // If Shader.Find finds no shader with this name, the materials stay untouched.
            Shader shader = Shader.Find(shaderPath);
            if (shader != null)
            {
                SSMaterialPool materialPoolMap = null;
                Script_SpriteStudio_DrawManagerView drawManagerView = ui.DrawManagerView;
                if (drawManagerView != null && drawManagerView.ArrayListMeshDraw != null)
                {
                    materialPoolMap = drawManagerView.ArrayListMeshDraw.MaterialPool;
                }
                    
                int mateCount = partRoot.TableMaterial.Length;

                Material[] newMaterials = new Material[mateCount];
                Material[] oldMaterials = partRoot.TableMaterial;

                // The new array is installed first and then filled completely by the loop below.
                partRoot.TableMaterial = newMaterials;
                for (int i = 0; i < mateCount; i++)
                {
                    Material mate = null;
                    // A material that already carries the suffix gets the shader directly, and the
                    // pool update is applied to that same object. Any other material is cloned and
                    // registered with the widget.
                    if (oldMaterials[i].name.EndsWith(SelfCreatedMaterialPostName))
                    {
                        mate = oldMaterials[i];
                        mate.shader = shader;

                        if (materialPoolMap != null)
                        {
                            materialPoolMap.ReplaceShaderForMaterial(oldMaterials[i], shader);
                        }
                    }
                    else
                    {
                        mate = new Material(oldMaterials[i]);
                        mate.name += SelfCreatedMaterialPostName;
                        mate.shader = shader;

                        ui.AddSelfCreatedMaterial(mate);
                    }
                    

                    newMaterials[i] = mate;
                }
            }
        }
    }

    /// <summary>
    /// 获取SS组件内包含的所有骨骼名字与其GameObject完整路径对照表
    /// </summary>
    public static LuaTable GetNameObjectMap(int wndHandle, int ctrlHandle)
    {
        // Returns a table mapping the name of each active transform under the parts root, the root
        // included, to a window handle from AddObject. When names repeat, the first one found in
        // GetComponentsInChildren order is kept. The table is created before any lookup, so every
        // failure path returns an empty table instead of null.
        LuaTable ret = new LuaTable(AppMain.LuaServer.luaState);

        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return ret;
        }

        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (ctrl == null)
        {
            return ret;
        }

        var ssUI = ctrl.GetComponent<SSUIWidget>();

        if (ssUI != null)
        {
            Script_SpriteStudio_PartsRoot partRoot = ssUI.PartsRoot;

            if ( partRoot != null )
            {
                var transforms = partRoot.gameObject.GetComponentsInChildren<Transform>();

                // 这里存在合批优化之前会存在相同名字的GameObject
                // 合批优化之后，这类情况将不存在
                var boneNameGOMap = new Dictionary<string, GameObject>();
                foreach (var tran in transforms)
                {
                    if (!boneNameGOMap.ContainsKey(tran.name))
                    {
                        boneNameGOMap.Add(tran.name, tran.gameObject);
                    }
                }
                
                foreach (var bn in boneNameGOMap)
                {
                    // AddObject runs for every mapped object on each call, even if the object was
                    // registered before.
                    ret[bn.Key] = wnd.AddObject(bn.Value.gameObject);
                }
            }
        }

        return ret;
    }

    public static float GetRateTime(int wndHandle, int ctrlHandle)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        // A missing widget reads as 1.0 rather than 0.
        if( null == ui ) 
            return 1.0f; 
        
        return ui.RateTime;
    }

    public static void SetRateTime(int wndHandle, int ctrlHandle, float rateTime)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        if( null == ui ) 
            return;
        
        ui.RateTime = rateTime;
    }

    public static bool IsPlaying(int wndHandle, int ctrlHandle)
    {
        SSUIWidget ui = GameWindow.GetWindowControl<SSUIWidget>( wndHandle, ctrlHandle );
        // A missing widget reads as not playing.
        if( null == ui ) 
            return false;
        
        return ui.IsPlaying();
    }
}
