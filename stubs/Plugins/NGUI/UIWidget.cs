// NGUI stand-in: UIWidget and the widgets the game shows (sprites, textures, labels); nothing is drawn.
using System.Text;
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public override int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Vector2 localSize
    {
        get { return new Vector2(mWidth, mHeight); }
    }

    public UIPanel panel
    {
        get { return NGUITools.FindInParents<UIPanel>(gameObject); }
    }

    public bool isVisible
    {
        get { return isActiveAndEnabled && finalAlpha > 0.001f; }
    }

    public void SetDimensions(int w, int h)
    {
        mWidth = w;
        mHeight = h;
    }

    // [mod] When set, a touch reaches the widget only where the filter answers true.
    public System.Func<Vector2, bool> inputEventFilter;

    public int minWidth
    {
        get { return 2; }
    }

    public int minHeight
    {
        get { return 2; }
    }

    public override Vector3[] localCorners
    {
        get
        {
            // The pivot's place in the rectangle: 0, 0.5 or 1 across (left to right) and up (bottom to top).
            int i = (int)mPivot;
            float x0 = -(i % 3) * 0.5f * mWidth;
            float y0 = -(1f - i / 3 * 0.5f) * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    // The box collider takes the widget's rectangle.
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null)
        {
            Vector3[] c = localCorners;
            box.center = (c[0] + c[2]) * 0.5f;
            box.size = new Vector3(mWidth, mHeight, 0f);
        }
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
    }

    // The draw call the panel gave the widget's geometry; nothing is drawn.
    UIDrawCall mDrawCall;

    public UIDrawCall drawCall
    {
        get { return mDrawCall; }
    }

    public virtual Material material
    {
        get { return null; }
    }

    // [mod] The largest depth of the widget and the widgets below it.
    public int MaxDepth
    {
        get
        {
            int max = mDepth;
            foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
            {
                max = Mathf.Max(max, w.depth);
            }
            return max;
        }
    }

    // The widget's geometry: vertices with their uvs and colours; a plain widget has none.
    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
    }

    // [mod] Called when the widget's draw call or its render queue changed.
    public virtual void OnDrawCallChanged()
    {
    }

    // After the panel gave out render IDs: a widget with geometry and a material has a draw call in the render queue given.
    internal void UpdateDrawCall(int renderQueue)
    {
        BetterList<Vector3> verts = new BetterList<Vector3>();
        OnFill(verts, new BetterList<Vector2>(), new BetterList<Color32>());
        if (verts.size == 0 || material == null)
        {
            DestroyDrawCall();
            return;
        }
        if (mDrawCall == null)
        {
            mDrawCall = new GameObject("_UIDrawCall [" + material.name + "]").AddComponent<UIDrawCall>();
            mDrawCall.transform.parent = panel.transform;
        }
        else if (mDrawCall.renderQueue == renderQueue)
        {
            return;
        }
        mDrawCall.renderQueue = renderQueue;
        OnDrawCallChanged();
    }

    void DestroyDrawCall()
    {
        if (mDrawCall != null)
        {
            Destroy(mDrawCall.gameObject);
            mDrawCall = null;
        }
    }

    // [mod] Virtual, so that widgets free their own things too.
    protected virtual void OnDestroy()
    {
        DestroyDrawCall();
    }
}

public class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
        Advanced,
    }

    public enum FillDirection
    {
        Horizontal,
        Vertical,
        Radial90,
        Radial180,
        Radial360,
    }

    public enum AdvancedType
    {
        Invisible,
        Sliced,
        Tiled,
    }

    public enum Flip
    {
        Nothing,
        Horizontally,
        Vertically,
        Both,
    }

    public Type type;
    public FillDirection fillDirection = FillDirection.Radial360;
    public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    // The atlas's data of the sprite shown, or null.
    public UISpriteData GetAtlasSprite()
    {
        return atlas != null ? atlas.GetSprite(spriteName) : null;
    }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Shader shader;
    // [mod]
    public bool useCustomDrawingDimensions;
    Material mRuntimeMaterial;

    // [mod] The widget's own copy of its material, made when first asked for.
    public Material runtimeMaterial
    {
        get
        {
            if (mRuntimeMaterial == null)
            {
                mRuntimeMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
                mRuntimeMaterial.mainTexture = mainTexture;
            }
            return mRuntimeMaterial;
        }
    }

    // Nothing is drawn, so no draw call holds the widget.
    public UIDrawCall drawCall
    {
        get { return null; }
    }

    // [mod]
    public void SetTexture(AssetReference assetRef, string name, AssetResourceType resType)
    {
        mainTexture = assetRef.LoadFromAssetBundle(name, resType) as Texture;
    }

    AssetReference mTextureAssetRef;
    int mAsyncRequest;

    // [mod] Loads the bundle at path and then shows its texture, keeping the bundle while shown; a later request or a clear wins over a load still running.
    public void SetTextureAsync(string path, string name, AssetResourceType resType)
    {
        int request = ++mAsyncRequest;
        AssetManager.AsyncLoadAssetBundle(path, delegate(AssetReference assetRef)
        {
            if (this != null && request == mAsyncRequest)
            {
                AssetManager.UnGrabAsset(ref mTextureAssetRef);
                assetRef.ManualGrab();
                mTextureAssetRef = assetRef;
                mainTexture = assetRef.LoadFromAssetBundle(name, resType) as Texture;
            }
        });
    }

    // [mod] Lets go of the bundle of the last async texture and of any load still running.
    public void ClearTextureAssetRef()
    {
        mAsyncRequest++;
        AssetManager.UnGrabAsset(ref mTextureAssetRef);
    }

    protected override void OnDestroy()
    {
        ClearTextureAssetRef();
        base.OnDestroy();
    }

    public override void MakePixelPerfect()
    {
        if (mainTexture != null)
        {
            SetDimensions(mainTexture.width, mainTexture.height);
        }
        base.MakePixelPerfect();
    }
}

public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }

    public enum SymbolStyle
    {
        None,
        Normal,
        Colored,
    }
}

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    public enum Crispness
    {
        Never,
        OnDesktop,
        Always,
    }

    // [mod] The switch for showing simplified Chinese as traditional; the stand-in has no conversion table.
    public static bool NeedConvertToTW;

    [SerializeField] string mText = "";
    [SerializeField] UIFont mFont;
    [SerializeField] Font mTrueTypeFont;

    public int fontSize = 16;
    public FontStyle fontStyle;
    public Effect effectStyle;
    public Color effectColor = Color.black;
    public bool applyGradient;
    public Overflow overflowMethod;
    public NGUIText.Alignment alignment;
    public NGUIText.SymbolStyle symbolStyle = NGUIText.SymbolStyle.Normal;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    // The UIFont the label names.
    public UIFont bitmapFont
    {
        get { return mFont; }
        set { mFont = value; }
    }

    // The label's own font, or else its UIFont's dynamic font.
    public Font trueTypeFont
    {
        get { return mTrueTypeFont != null ? mTrueTypeFont : mFont != null ? mFont.dynamicFont : null; }
        set { mTrueTypeFont = value; }
    }

    // Breaks text into lines of the label's width, a glyph taken as fontSize wide (half that below U+0100);
    // false when there are more lines than its height holds, final then holding the lines that fit.
    public bool Wrap(string text, out string final)
    {
        StringBuilder lines = new StringBuilder();
        int count = 1;
        float x = 0f;
        foreach (char c in text)
        {
            float w = c < '\u0100' ? fontSize / 2f : fontSize;
            if (c == '\n' || x + w > width && x > 0f)
            {
                if ((count + 1) * fontSize > height)
                {
                    final = lines.ToString();
                    return false;
                }
                lines.Append('\n');
                count++;
                x = 0f;
                if (c == '\n')
                {
                    continue;
                }
            }
            lines.Append(c);
            x += w;
        }
        final = lines.ToString();
        return true;
    }
}
