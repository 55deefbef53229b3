/*
 * Debug harness that polls every AbsControls query each frame. It logs a line for each true result
 * and writes the mouse position into a text label.
 */
using TMPro;
using UnityEngine;

public class ControlsTester : MonoBehaviour {
    [SerializeField]
    private AbsControls controls;
    [SerializeField]
    private TextMeshProUGUI mousePositionText;

    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
        // Hold lines are logged every frame while a button stays down, while press and release
        // lines appear once per edge. Both serialized references must be assigned, because they
        // are used without checks.
        bool left = controls.LeftPressed();
        bool right = controls.RightPressed();
        bool leftRelease = controls.LeftReleased();
        bool rightRelease = controls.RightReleased();
        bool leftHold = controls.LeftHold();
        bool rightHold = controls.RightHold();
        Vector2 mousePosition = controls.MousePosition();
        bool escape = controls.EscapePressed();

        if (left) {
            Debug.Log("Left Pressed");
        }

        if (right) {
            Debug.Log("Right Pressed");
        }

        if (leftRelease) {
            Debug.Log("Left Released");
        }

        if (rightRelease) {
            Debug.Log("Right Released");
        }

        if (leftHold) {
            Debug.Log("Left Hold");
        }

        if (rightHold) {
            Debug.Log("Right Hold");
        }

        if (escape) {
            Debug.Log("Escape Pressed");
        }

        mousePositionText.text = "Mouse Position:" + mousePosition;
    }
}
