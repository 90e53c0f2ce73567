/*
 * Binds a list item to Lua: Lua registers callbacks, and the item calls each with its ItemId on
 * selection changes, clicks, presses and first display. Lazy init runs once while the object is
 * active in the hierarchy, started from registration or OnEnable, and Refresh reports the reset
 * before running it again. Child controls are found through the ControllerTable on the same
 * object, and the setters skip a key with no control or no matching component.
 */
using System.Collections.Generic;
using SLua;
using UnityEngine;

/// <summary>
/// 列表中的一项：Lua 的 ItemId、选中状态，和按关键字（ControllerTable）找到的子控件
/// </summary>
[CustomLuaClass]
public class ScrollViewItem : MonoBehaviour {
    /// <summary>
    /// Serialized so the value stays with the object; every Lua callback gets it as its first
    /// argument.
    /// </summary>
    [SerializeField]
    int itemId;

    public int ItemId {
        get { return itemId; }
        set { itemId = value; }
    }

    public int WndHandle { get; set; }

    bool isSelected;
    /// <summary>
    /// True once lazyInit has run for the current registration; RegisterLazyInit and Refresh reset
    /// it.
    /// </summary>
    bool inited;
    LuaFunction lazyInit;
    LuaFunction initStateChanged;
    readonly Dictionary<string, LuaFunction> viewEvents = new Dictionary<string, LuaFunction>();

    /// <summary>
    /// 尺寸：自身的 UIWidget，没有则是子控件的范围
    /// </summary>
    public float ItemWidth {
        get { return Size().x; }
    }

    public float ItemHeight {
        get { return Size().y; }
    }

    Vector3 Size() {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) {
            return new Vector3(widget.width, widget.height);
        }
        // Recomputed on every ItemWidth or ItemHeight read.
        return NGUIMath.CalculateRelativeWidgetBounds(transform, transform).size;
    }

    /// <summary>
    /// 选中状态改变时通知 Lua 的 "OnSelected" 事件
    /// </summary>
    public bool IsSelected {
        get { return isSelected; }
        set {
            // Setting the same value again sends no event.
            if (isSelected != value) {
                isSelected = value;
                CallViewEvent("OnSelected", value);
            }
        }
    }

    public void SwitchSelected() {
        IsSelected = !IsSelected;
    }

    /// <summary>
    /// 延迟初始化：显示时才调用 luaFunc(ItemId)
    /// </summary>
    public void RegisterLazyInit(LuaFunction luaFunc) {
        lazyInit = luaFunc;
        // Reset so the new function runs even if an old one already did; it runs now if the object
        // is active, else on OnEnable.
        inited = false;
        LazyInit();
    }

    /// <summary>
    /// 初始化状态改变时调用 luaFunc(ItemId, inited)
    /// </summary>
    public void RegisterInitStateChanged(LuaFunction luaFunc) {
        initStateChanged = luaFunc;
    }

    void OnEnable() {
        LazyInit();
    }

    void LazyInit() {
        // Inactive objects wait for OnEnable; a call after init does nothing.
        if (inited || lazyInit == null || !gameObject.activeInHierarchy) {
            return;
        }
        // Set before calling Lua, so a call back into LazyInit from the callback does not init
        // twice.
        inited = true;
        lazyInit.call(ItemId);
        if (initStateChanged != null) {
            initStateChanged.call(ItemId, true);
        }
    }

    /// <summary>
    /// 重排或移除后刷新：重新初始化（隐藏的项等到显示时）
    /// </summary>
    public void Refresh() {
        // Only an item that had been initialised gets the false notice.
        if (inited) {
            inited = false;
            if (initStateChanged != null) {
                initStateChanged.call(ItemId, false);
            }
        }
        LazyInit();
    }

    /// <summary>
    /// 自身的事件（OnClick、OnPress、OnSelected）调用 luaFunc(ItemId[, 参数])
    /// </summary>
    public void RegisterViewEvent(string eventName, LuaFunction luaFunc) {
        viewEvents[eventName] = luaFunc;
    }

    void CallViewEvent(string eventName, object arg) {
        LuaFunction func;
        // A registered null function is skipped.
        if (viewEvents.TryGetValue(eventName, out func) && func != null) {
            // A null arg means no second argument; OnClick passes null, while OnPress and
            // OnSelected pass a bool.
            if (arg == null) {
                func.call(ItemId);
            } else {
                func.call(ItemId, arg);
            }
        }
    }

    void OnClick() {
        CallViewEvent("OnClick", null);
    }

    void OnPress(bool pressed) {
        CallViewEvent("OnPress", pressed);
    }

    public GameObject GetGameObject(string key) {
        ControllerTable table = GetComponent<ControllerTable>();
        return table == null ? null : table.GetValue(key);
    }

    public T GetTableValue<T>(string key) where T : Component {
        GameObject go = GetGameObject(key);
        return go == null ? null : go.GetComponent<T>();
    }

    public void SetText(string key, string content) {
        UILabel label = GetTableValue<UILabel>(key);
        if (label != null) {
            label.text = content;
        }
    }

    public void SetSprite(string key, string spriteName, string atlasName = null) {
        UISprite sprite = GetTableValue<UISprite>(key);
        if (sprite == null) {
            return;
        }
        if (atlasName != null) {
            sprite.atlas = UIAtlasUtil.GetAtlas(atlasName);
        }
        sprite.spriteName = spriteName;
    }

    /// <summary>
    /// textureKey 是 "资源包路径/贴图名"，异步加载
    /// </summary>
    public void SetTexture(string key, string textureKey, AssetResourceType resType) {
        UITexture texture = GetTableValue<UITexture>(key);
        // Splits at the last slash: "ui/icons/sword" loads "sword" from "ui/icons"; a key with no
        // slash is ignored.
        int slash = textureKey.LastIndexOf('/');
        if (texture != null && slash >= 0) {
            texture.SetTextureAsync(textureKey.Substring(0, slash), textureKey.Substring(slash + 1), resType);
        }
    }

    public void SetButtionEnabled(string key, bool enabled) {
        UIButton button = GetTableValue<UIButton>(key);
        if (button != null) {
            button.isEnabled = enabled;
        }
    }

    /// <summary>
    /// 按钮点击调用 luaFunc(ItemId)，替换之前注册的
    /// </summary>
    public void RegisterButtonEvent(string key, LuaFunction luaFunc) {
        UIButton button = GetTableValue<UIButton>(key);
        if (button == null) {
            return;
        }
        // Clearing first keeps one handler per button when items are bound again.
        button.onClick.Clear();
        // The closure reads ItemId at click time, so Lua gets the current value.
        button.onClick.Add(new EventDelegate(delegate() { luaFunc.call(ItemId); }));
    }

    public void SetActive(string key, bool value) {
        GameObject go = GetGameObject(key);
        if (go != null) {
            go.SetActive(value);
        }
    }
}
