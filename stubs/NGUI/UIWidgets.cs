// Stands in for the NGUI library: rects, widgets, sprites, textures, labels, fonts, atlases and panels (they hold their state; nothing is drawn).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;
		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public abstract float alpha { get; set; }
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth = 0;
	public int width = 100;
	public int height = 100;
	UIPanel mPanel;

	public Pivot rawPivot { get { return pivot; } set { pivot = value; } }
	public override float alpha { get { return color.a; } set { color.a = value; } }
	public Texture mainTexture { get; set; }
	public UIPanel panel { get { if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(gameObject); return mPanel; } }

	public void ParentHasChanged() { mPanel = null; }
	public void MarkAsChanged() { }

	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
		Vector3 ls = transform.localScale;
		transform.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
	}
}

public class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

	public Type type = Type.Simple;
	float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas { get; set; }
	public string spriteName;
}

public class UITexture : UIBasicSprite
{
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

public class UIAtlas : MonoBehaviour { }

public class UIFont : MonoBehaviour { }

static public class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	// The game's own: the font every label uses (set once the font bundle is loaded), unless the label keeps its original one.
	static public Font defultFont;
	public bool useOrigFont = false;

	public string text = "";
	public int fontSize = 16;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = new Vector2(1f, 1f);
	public Overflow overflowMethod = Overflow.ShrinkContent;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public bool applyGradient = false;
	public int spacingX = 0;
	public int spacingY = 0;
	public Vector4 drawRegion = new Vector4(0f, 0f, 1f, 1f);
	Font mTrueTypeFont;

	public UIFont bitmapFont { get; set; }
	public Font trueTypeFont { get { return (defultFont != null && !useOrigFont) ? defultFont : mTrueTypeFont; } set { mTrueTypeFont = value; } }
	public bool shrinkToFit { get { return overflowMethod == Overflow.ShrinkContent; } set { if (value) overflowMethod = Overflow.ShrinkContent; } }
	public int lineWidth { get { return width; } set { width = value; } }
	// The game's own: the text as shown, through the game's translation table (AssetsManager.transLang, in the game's assembly), unless the label keeps its original font.
	public string processedText { get { return useOrigFont ? text : (string)System.Type.GetType("AssetsManager, Assembly-CSharp").GetMethod("transLang").Invoke(null, new object[] { text }); } }
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;

	public int depth = 0;
	public Vector2 clipOffset = Vector2.zero;
	public Vector4 baseClipRegion = Vector4.zero;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// Centre (x, y) and size (z, w) of the visible area in the panel's space; an unclipped panel sees the whole screen.
	public Vector4 finalClipRegion
	{
		get
		{
			return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y,
				baseClipRegion.z > 0f ? baseClipRegion.z : Screen.width, baseClipRegion.w > 0f ? baseClipRegion.w : Screen.height);
		}
	}

	public void SetDirty() { }
}
