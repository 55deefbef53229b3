/*
 * Input contract that gameplay code polls: press and release edges and held state for both mouse
 * buttons, the pointer position, and escape.
 */
using UnityEngine;

public abstract class AbsControls : MonoBehaviour {
    public abstract bool LeftPressed();
    public abstract bool LeftHold();
    public abstract bool LeftReleased();
    public abstract bool RightPressed();
    public abstract bool RightHold();
    public abstract bool RightReleased();
    public abstract Vector2 MousePosition();
    public abstract bool EscapePressed();
}
