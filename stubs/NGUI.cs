// Stand-in for NGUI and LeanTween, not those libraries: plain widgets that hold what FastClick sets.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int width;
}

public class UILabel : UIWidget {
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

public class UICamera {
	public static Camera currentCamera;
}

public class UITweener : MonoBehaviour {
	public enum Method { Linear, EaseOut }
	public Method method;
	public bool steeperCurves;
	public void ResetToBeginning() {}
	public virtual void PlayForward() {}
}

public class TweenPosition : UITweener {
	public Vector3 to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
		TweenPosition tween = go.AddComponent<TweenPosition>();
		tween.to = pos;
		tween.PlayForward();
		return tween;
	}

	public void SetStartToCurrentValue() {}
	public override void PlayForward() { transform.localPosition = to; }
}

public enum LeanTweenType { linear, easeOutQuad }
