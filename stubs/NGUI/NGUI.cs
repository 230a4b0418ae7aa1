// Stand-in for the UI add-on (NGUI): widgets hold the text, sprite names and colours the scripts
// set; tweens sample their value on request; UIEventListener turns the UI's OnPress message into
// its onPress callback. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);

	public void MakePixelPerfect() { }

	public void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled }

	public string spriteName = "";

	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UIButton : MonoBehaviour { }

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}

public abstract class UITweener : MonoBehaviour
{
	public float tweenFactor;
	bool forward = true;

	public void Reset() { tweenFactor = forward ? 0 : 1; }

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	public void Toggle() { Play(!forward); }

	public void Sample(float factor, bool isFinished)
	{
		tweenFactor = Mathf.Clamp(factor, 0, 1);
		OnUpdate(tweenFactor);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1;
	public float to = 1;

	protected override void OnUpdate(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color.a = Mathf.Lerp(from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1);
	public Vector3 to = new Vector3(1, 1, 1);

	protected override void OnUpdate(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);

	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(gameObject, isPressed);
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>HOST sets the camera that the UI's touches come through.</summary>
	public static Camera currentCamera;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
