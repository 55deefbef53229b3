/*
 * Implements AbsControls on top of a PlayerInput component. Start looks up six named actions and
 * hooks the press and release actions of both buttons to callbacks that keep the held flags. The
 * polling overrides then read either those flags or the action's this-frame state. Start must have
 * run before any override is called, because the action fields stay null until then.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class Controls : AbsControls {
    [SerializeField]
    private PlayerInput playerInput;
    private InputAction leftPressedAction;
    private InputAction leftReleasedAction;
    private InputAction rightPressedAction;
    private InputAction rightReleasedAction;
    private InputAction escapeAction;
    private InputAction mousePositionAction;
    private bool leftHold;
    private bool rightHold;
    private bool middleHold;

    private void Start() {
        // Replaces whatever was assigned in the inspector with the PlayerInput on this same
        // GameObject, so the component has to live there. The indexer lookups below need actions
        // with exactly these names in its asset.
        playerInput = GetComponent<PlayerInput>();

        // Get the input actions
        leftPressedAction = playerInput.actions["LeftPressed"];
        leftReleasedAction = playerInput.actions["LeftReleased"];

        rightPressedAction = playerInput.actions["RightPressed"];
        rightReleasedAction = playerInput.actions["RightReleased"];

        escapeAction = playerInput.actions["Escape"];
        mousePositionAction = playerInput.actions["MousePosition"];

        // Held states change only in these performed callbacks, so they flip when the separate
        // press and release actions fire. Escape and MousePosition get no handlers and are polled
        // instead.
        leftPressedAction.performed += LeftPressed;
        leftReleasedAction.performed += LeftReleased;

        // Subscribe to the action events
        rightPressedAction.performed += RightPressed;
        rightReleasedAction.performed += RightReleased;
    }

    /// <summary>
    /// This overload, which takes a context, is the event handler. The parameterless LeftPressed
    /// override below is the polled query.
    /// </summary>
    public void LeftPressed(InputAction.CallbackContext context) {
        // Handle the left mouse press action
        leftHold = true;
    }

    public void LeftReleased(InputAction.CallbackContext context) {
        // Handle the left mouse release action
        leftHold = false;
    }

    public void RightPressed(InputAction.CallbackContext context) {
        // Handle the right mouse press action
        rightHold = true;
    }

    public void RightReleased(InputAction.CallbackContext context) {
        // Handle the right mouse release action
        rightHold = false;
    }

    /// <summary>
    /// True only in the frame the Escape action performed, so a caller that does not poll every
    /// frame can miss it.
    /// </summary>
    public override bool EscapePressed() {
        return escapeAction.WasPerformedThisFrame();
    }

    /// <summary>
    /// Stays true from the frame the press action performs until the release action performs,
    /// however many frames pass in between.
    /// </summary>
    public override bool LeftHold() {
        return leftHold;
    }

    public override bool LeftPressed() {
        return leftPressedAction.WasPerformedThisFrame();
    }

    public override bool LeftReleased() {
        return leftReleasedAction.WasPerformedThisFrame();
    }

    /// <summary>
    /// Reads the action's current value on every call, with nothing cached between frames.
    /// </summary>
    public override Vector2 MousePosition() {
        return mousePositionAction.ReadValue<Vector2>();
    }

    public override bool RightHold() {
        return rightHold;
    }

    public override bool RightPressed() {
        return rightPressedAction.WasPerformedThisFrame();
    }

    public override bool RightReleased() {
        return rightReleasedAction.WasPerformedThisFrame();
    }
}
