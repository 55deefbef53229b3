/*
 * asdf is an empty component. ReparentingTester logs once, at Start, where a target RectTransform
 * lies, measured from its canvas's top-left corner with y pointing down.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class asdf : MonoBehaviour {
}

public class ReparentingTester : MonoBehaviour {

	public RectTransform targetRectTransform;
	public Canvas canvas;

	void Start() {
		Vector2 pos = targetRectTransform.anchoredPosition;
		if (canvas.renderMode == RenderMode.ScreenSpaceOverlay) {
			// For an overlay canvas anchoredPosition is used as it is and y is flipped by the
			// canvas height, so (100, 200) on a 1080-high canvas logs (100, 880).
			Vector2 topLeftPosition = new Vector2(pos.x, canvas.GetComponent<RectTransform>().sizeDelta.y - pos.y);
			Debug.Log("Position Relative to Canvas Top-Left: " + topLeftPosition);
		} else if (canvas.renderMode == RenderMode.ScreenSpaceCamera || canvas.renderMode == RenderMode.WorldSpace) {
			// The target's world position already holds its anchored offset.
			Vector3 worldPosition = targetRectTransform.position;
			// InverseTransformPoint brings the point into the canvas's local units before the same
			// flip.
			Vector2 localPositionInCanvas = canvas.GetComponent<RectTransform>().InverseTransformPoint(worldPosition);
			Vector2 topLeftPosition = new Vector2(localPositionInCanvas.x, canvas.GetComponent<RectTransform>().sizeDelta.y - localPositionInCanvas.y);
			Debug.Log("Position Relative to Canvas Top-Left: " + topLeftPosition);
		}
	}
	
}
