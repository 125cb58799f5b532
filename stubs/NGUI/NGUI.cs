// Stand-in for NGUI 2 (the widgets the game uses, and UICamera's event delivery): not NGUI. There
// is no renderer and no atlas: a sprite is its name, a label its text; widgets keep depth, colour
// and alpha. UICamera.Notify sends an event by name to the scripts of the touched object, as
// NGUI's camera does (OnPress(true), OnDrag(delta), OnPress(false), OnClick); UIButtonMessage
// turns a click on a button into a call on the object the scene wires it to.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mDepth;
	[SerializeField] Material mMat;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public virtual Material material { get { return mMat; } set { mMat = value; } }

	// No atlas holds the image's size, so only the position is snapped to whole pixels.
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y), p.z);
	}

	// Asks for a redraw; there is no renderer to redraw.
	public virtual void MarkAsChanged() { }
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = "";
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UIFilledSprite : UISprite
{
	[SerializeField] float mFillAmount = 1f;
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }

	[SerializeField] string mText = "";
	[SerializeField] Effect mEffectStyle = Effect.None;

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
}

public class UITexture : UIWidget { }

public class UIPanel : MonoBehaviour
{
	[SerializeField] Vector4 mClipRange;
	public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }
}

public class UIGrid : MonoBehaviour { }

public class UICamera : MonoBehaviour
{
	// Sends the event to the scripts of an active object, as NGUI's camera does for a touch.
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj);
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target != null ? target : gameObject).SendMessage(functionName, gameObject);
	}
}
