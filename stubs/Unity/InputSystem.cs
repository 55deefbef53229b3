// Stand-in for the Input System package (UnityEngine.InputSystem: PlayerInput, InputActionAsset,
// InputAction) and the old Input.mousePosition. The host feeds them: Input.mousePosition is settable,
// and InputAction.Perform / SetValue deliver what a device would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        /// <summary>The pointer's screen position, set by the host.</summary>
        public static Vector3 mousePosition { get; set; }
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        private object value;
        private int performedFrame = -1;

        public InputAction(string name) { this.name = name; }

        public string name { get; }

        public event Action<CallbackContext> performed;

        /// <summary>True if Perform was called during the current frame (Time.frameCount).</summary>
        public bool WasPerformedThisFrame() => performedFrame == Time.frameCount;

        public T ReadValue<T>() where T : struct => value is T typed ? typed : default;

        /// <summary>Sets the value ReadValue returns, as a device's state would, without performing.</summary>
        public void SetValue(object newValue) => value = newValue;

        /// <summary>
        /// The action fires, as when its binding is actuated: the value is kept, the action counts as
        /// performed in this frame, and performed is raised. Call it inside a frame, before Update.
        /// </summary>
        public void Perform(object newValue = null)
        {
            if (newValue != null) value = newValue;
            performedFrame = Time.frameCount;
            performed?.Invoke(new CallbackContext(this));
        }

        public struct CallbackContext
        {
            internal CallbackContext(InputAction action) { this.action = action; }

            public InputAction action { get; }
            public bool performed => action != null && action.performedFrame == Time.frameCount;
            public T ReadValue<T>() where T : struct => action != null ? action.ReadValue<T>() : default;
        }
    }

    public class InputActionAsset : ScriptableObject
    {
        private readonly Dictionary<string, InputAction> actions = new Dictionary<string, InputAction>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Adds an action, as the asset's editor would; an existing one of that name is returned.</summary>
        public InputAction AddAction(string actionName)
        {
            if (!actions.TryGetValue(actionName, out InputAction action)) actions[actionName] = action = new InputAction(actionName);
            return action;
        }

        public InputAction FindAction(string actionName) => actions.TryGetValue(actionName, out InputAction action) ? action : null;

        public InputAction this[string actionName] =>
            FindAction(actionName) ?? throw new KeyNotFoundException($"Cannot find action '{actionName}' in '{name}'");
    }

    public class PlayerInput : MonoBehaviour
    {
        [SerializeField] private InputActionAsset m_Actions;

        public InputActionAsset actions { get => m_Actions; set => m_Actions = value; }
    }
}
